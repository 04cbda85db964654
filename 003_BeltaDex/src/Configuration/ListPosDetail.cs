/*
 * Holds one position-list entry as plain strings: Ch, Pos, Lcn, Decr, Rating, and a custom name
 * and custom provider name. Each property stores and returns its field with no check or
 * conversion.
 */
namespace BeltaDex.Configuration
{
	public class ListPosDetail
	{
        private string ch;
        private string pos;
        private string lcn;
        private string decr;
        private string rating;

        private string custom_name;
        private string custom_provider_name;

        #region property

        public string Ch
        {
            set { ch = value; }
            get { return ch; }
        }

        public string Pos
        {
            set { pos = value; }
            get { return pos; }
        }

        public string Lcn
        {
            set { lcn = value; }
            get { return lcn; }
        }

        public string Decr
        {
            set { decr = value; }
            get { return decr; }
        }

        public string Rating
        {
            
            set { rating = value; }
            get { return rating; }
        }

        public string Custom_name
        {
            set { custom_name = value; }
            get { return custom_name; }
        }

        public string Custom_provider_name
        {
            set { custom_provider_name = value; }
            get { return custom_provider_name; }
        }
        #endregion

        /// <summary>
        /// Leaves every field null, so a caller must assign each property before reading it or the
        /// getter returns null.
        /// </summary>
        public ListPosDetail() 
        {
        }
    }
}
