/*
 * Holds one list entry's settings as plain strings behind unchecked get/set properties, including
 * custom name and provider name overrides; there is no parsing and no defaults, so every field
 * stays null until set.
 */
namespace BrariLio.Configuration
{
    public class ListPosDetail
    {
        string ch;
        string pos;
        string lcn;
        string decr;
        string rating;
        string custom_name;
        string custom_provider_name;

        public string Ch { get => ch; set => ch = value; }
        public string Pos { get => pos; set => pos = value; }
        public string Lcn { get => lcn; set => lcn = value; }
        public string Decr { get => decr; set => decr = value; }
        public string Rating { get => rating; set => rating = value; }
        public string Custom_name { get => custom_name; set => custom_name = value; }
        public string Custom_provider_name { get => custom_provider_name; set => custom_provider_name = value; }
    }
}
