namespace CymeFen
{
    /// <summary>
    /// Product details the dialogs show, such as the title of their message boxes.
    /// </summary>
    public class Product
    {
        public string pd_title { get; set; }
    }
}
