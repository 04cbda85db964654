// Device stand-in (see Program.cs): the menu (MMI) of the CAM in one slot of the broadcast unit.
// OPENFLEXCAMDISPLAY opens it on its main menu; GETFLEXCAMDISPLAY gives each new page once, then
// type 0 (nothing new) until an answer changes it; SETFLEXCAMDISPLAY answers it: type 4 picks an
// entry of a menu (1 the first, 0 back), type 2 answers an input request (True/False, value).
// Pages: 3 menu, 5 list, 1 input request (par_1 the answer's length, par_2 the request), 2 message
// (given once, then the main menu again). The maturity rating set through it is kept until the
// unit resets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeviceStandIn
{
    class CamMmi
    {
        readonly string slot;
        readonly Func<string> name;
        readonly Func<IEnumerable<string>> info;
        string page, message;
        bool news;
        int rating = 18;

        /// <param name="name">the CAM's name (main menu title)</param>
        /// <param name="info">the lines of its Information page</param>
        public CamMmi(string slot, Func<string> name, Func<IEnumerable<string>> info)
        {
            this.slot = slot;
            this.name = name;
            this.info = info;
        }

        public void Open() => Show("main");

        public void Close()
        {
            page = null;
            news = false;
        }

        void Show(string next)
        {
            page = next;
            news = true;
        }

        void Say(string text)
        {
            message = text;
            Show("message");
        }

        string[] Page(string type, string title, string sub, string bottom, params string[] choices) =>
            new[] { slot, type, title, sub, bottom, choices.Length.ToString() }.Concat(choices).ToArray();

        /// <summary>The GETFLEXCAMDISPLAY reply.</summary>
        public string[] Display()
        {
            if (page == null || !news) return new[] { slot, "0" };
            news = false;
            switch (page)
            {
                case "main":
                    return Page("3", name(), "Main menu", "Select an entry", "Information", "Maturity rating " + rating);
                case "info":
                    return Page("5", "Information", name(), "Back to return", info().ToArray());
                case "rating":
                    return new[] { slot, "1", "2", "Maturity rating (0-18)" };
                default:
                    Show("main");
                    return new[] { slot, "2", "0", message };
            }
        }

        /// <summary>A SETFLEXCAMDISPLAY answer (slot, type, par_1[, par_2]); false when the page
        /// open takes no such answer.</summary>
        public bool Answer(string[] p)
        {
            if (p[1] == "4" && page == "main")
                Show(p[2] == "1" ? "info" : p[2] == "2" ? "rating" : "main");
            else if (p[1] == "4" && page == "info")
                Show("main");
            else if (p[1] == "2" && page == "rating" && p[2] != "True")
                Show("main");
            else if (p[1] == "2" && page == "rating")
            {
                if (int.TryParse(p[3], out int value) && value >= 0 && value <= 18)
                {
                    rating = value;
                    Say("Maturity rating set to " + value);
                }
                else
                    Say("Maturity rating not valid");
            }
            else
                return false;
            return true;
        }
    }
}
