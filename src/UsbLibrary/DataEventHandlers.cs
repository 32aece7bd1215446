namespace UsbLibrary
{
    /// <summary>
    /// Signatures the USB port library uses to deliver received data and report sent data.
    /// </summary>
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);
    public delegate void DataSendEventHandler(object sender, DataSendEventArgs args);
}
