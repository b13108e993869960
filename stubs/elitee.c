/*
 * Stand-in for elitee.dll, the library of the Senselock licence key. No key is attached to these
 * machines, so it always refuses: opening and executing fail, the last error then reads "no device"
 * (or the positive ERROR_INVALID_PARAMETER when executing without a module name), and closing
 * succeeds. Mono loads it for "elitee.dll" through Ralvotor.Senselock.dll.config.
 */

/* HRESULT of ERROR_DEV_NOT_EXIST: the device does not exist. */
#define NO_DEVICE ((int)0x80070037)
/* Win32 ERROR_INVALID_PARAMETER, a positive code. */
#define INVALID_PARAMETER 87

static int last_error;

int EleOpenFirstDevice(void *number, void *desc, void *serial, int share_mode, void *context)
{
	last_error = NO_DEVICE;
	return 0;
}

int EleExecute(void *context, const char *module, void *input, int input_length, void *output, int output_length, int *actual_length)
{
	last_error = module == 0 || *module == 0 ? INVALID_PARAMETER : NO_DEVICE;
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
