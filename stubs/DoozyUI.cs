// Stand-in for DoozyUI, a UI package the scripts import but do not call: the namespace only.
namespace DoozyUI
{
    internal static class Namespace { }
}
