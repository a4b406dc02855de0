/*
 * Stand-in for Windows' user32.dll, built as libuser32.so: only RegisterDeviceNotification,
 * which USB2ANY calls to ask for plug and unplug notices. No notices come from it here; the
 * caller hands USB2ANY.OnDeviceChange the messages that Windows would deliver.
 */
static int handle;

void *RegisterDeviceNotification(void *hRecipient, void *NotificationFilter, unsigned int Flags)
{
    return &handle;
}
