// Stand-in for the program's hidden texts (Data.DataLookup). The texts are hidden behind numeric keys and are not
// decoded here: each key gives a placeholder that shows only the key.
namespace Data
{
    public static class DataLookup
    {
        public static object ml(int key)
        {
            return "[" + key + "]";
        }
    }
}
