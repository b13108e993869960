/*
 * Stand-in for elitee.dll, the library of the Senselock licence key. No key is attached to these
 * machines, so it always refuses: opening and executing fail, the last error then reads "no device",
 * and closing succeeds. Mono loads it for "elitee.dll" through Ralvotor.Senselock.dll.config.
 */

/* HRESULT of ERROR_DEV_NOT_EXIST: the device does not exist. */
#define NO_DEVICE ((int)0x80070037)

static int last_error;

int EleOpenFirstDevice(void *number, void *desc, void *serial, int share_mode, void *context)
{
	last_error = NO_DEVICE;
	return 0;
}

int EleExecute(void *context, const char *module, void *input, int input_length, void *output, int output_length, int *actual_length)
{
	last_error = NO_DEVICE;
	return 0;
}

int EleClose(void *context)
{
	return 1;
}

int EleGetLastError(void)
{
	return last_error;
}
