/// <summary>
/// Holds one static int whose attribute keeps its memory address fixed.
/// </summary>
internal class Module {
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int state;
}
