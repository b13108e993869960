/*
 * Handler for ChipsetConnector.Configuring, which reports a configuration step.
 */
namespace Ralvotor.Core
{
    public delegate void ConfigEventHandler(object sender, ConfigEventArgs e);
}
