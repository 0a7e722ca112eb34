// Stand-in for FTDI's D2XX .NET wrapper (namespace ftd2xx), which FormMain.Buttons.cs names with
// `using ftd2xx;` but never calls. It holds no members because none is used.
namespace ftd2xx
{
}
