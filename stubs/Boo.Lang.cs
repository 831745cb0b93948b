// Stand-in for Boo's runtime library, which NuGet does not serve: Points_EndLevel.cs imports the
// namespace and uses none of it, so one empty type is all it needs.
namespace Boo.Lang
{
    internal static class Runtime { }
}
