using System.Runtime.InteropServices;

namespace Net.PelriNex
{
    /// <summary>
    /// The events interface named by QRCodeCOMLibrary's ComSourceInterfaces; no event is raised.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("2B8E4F61-7C3A-4D95-9E0B-6A1F53C8D742")]
    public interface QRCodeCOM_Events
    {
    }
}
