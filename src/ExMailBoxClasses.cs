namespace CymeFen
{
    // The export dialog only names these types in its fields and properties.
    public class ExMailHeaderClass
    {
    }

    public class ExMailBoxDetailsClass
    {
    }

    public class ExSetColumnNameWithIndex
    {
    }

    public class ExMailBoxFolderTreeClass
    {
    }

    public class ExMailBoxTableList
    {
    }
}
