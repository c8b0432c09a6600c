// Stand-in for the Boo language runtime: two converted scripts import the namespace and call
// nothing in it, so it holds only a placeholder.
namespace Boo.Lang.Runtime
{
    public static class Placeholder { }
}
