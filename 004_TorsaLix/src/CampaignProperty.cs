using System.Collections.Generic;

namespace TorsaLix
{
    /// <summary>A campaign as the player reads it: its pages in order (ids "1", "2", …).</summary>
    public class CampaignProperty
    {
        public List<PageProperty> page;

        public CampaignProperty() { page = new List<PageProperty>(); }
    }

    /// <summary>
    /// A page: 1-based id, name, duration in seconds, background colour ("#RRGGBB") and image
    /// (player path or ""), title and footer bars, and its widgets.
    /// </summary>
    public class PageProperty
    {
        public string id;
        public string name;
        public int duration;
        public string bgdColor;
        public string bgdImg;
        public bool titleEnable;
        public string titleText;
        public bool footerEnable;
        public string footerText;
        public List<IuProperty> iu;

        public PageProperty()
        {
            id = "1";
            name = "";
            duration = 30;
            bgdColor = "#FFFFFF";
            bgdImg = "";
            titleText = "";
            footerText = "";
            iu = new List<IuProperty>();
        }
    }

    /// <summary>
    /// A widget of a page: its class name (Iu.id), position and size relative to the page
    /// (0..1, three decimals) and its parameters (Iu.iu_par).
    /// </summary>
    public class IuProperty
    {
        public string id;
        public float x, y, width, height;
        public Dictionary<string, object> par;
    }

    /// <summary>One hour of a day's schedule (0-23) and the campaign file (name.json) it runs.</summary>
    public class SchedulerCellProperty
    {
        public int hour;
        public string campaign;
    }
}
