public partial class MainMenu
{
    /// <summary>
    /// Plain data row: a place number, a name and a value.
    /// </summary>
    public class PlaceInTable
    {
        public int Number = 0;
        public string Name = null;
        public int Value = 0;
    }
}
