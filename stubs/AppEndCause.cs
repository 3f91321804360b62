// Stand-in for the maker's Zalrevel events library, which can't be had: only the value that is used.
namespace Zalrevel.Events.Models.Enums
{
    public enum AppEndCause
    {
        ExitDirectly
    }
}
