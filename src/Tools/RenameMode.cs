/*
 * Lists the five kinds of item a rename operation distinguishes.
 */
namespace Alveria.Tools
{
    internal enum RenameMode
    {
        Control,
        ListViewGroup,
        MenuItem,
        ImageList,
        TabPage
    }
}
