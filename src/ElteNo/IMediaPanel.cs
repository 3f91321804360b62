/*
 * Contract for panels that show, hide, navigate to files, report errors.
 */
namespace ElteNo
{
    public interface IMediaPanel
    {
        void ShowPanel ();
        void HidePanel ();
        bool Navigate (string file);
        string GetError();
    }
}
