// Stand-in for the program's table of hidden strings. The table itself is not part of the program's
// files, and it is not rebuilt: y3yANQPdgG returns the number it is given, as text, and decodes
// nothing. So the category names and class fragments the main window compares are these numbers,
// no folder class contains them, and every folder shows in the Others tree.
namespace WXMeXCLPSUOjHLucWx
{
    public static class UBs4XeWOC8s7F1oJZX
    {
        public static string y3yANQPdgG(int index)
        {
            return index.ToString();
        }
    }
}
