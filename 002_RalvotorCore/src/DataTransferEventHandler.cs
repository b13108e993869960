/*
 * Handler for Chipset.DataTransfer, which reports the progress of a transfer.
 */
namespace Ralvotor.Core
{
    public delegate void DataTransferEventHandler(object sender, DataTransferEventArgs e);
}
