/*
 * Dialog that edits a weather widget's settings in a dictionary the caller owns. The constructor
 * loads the city id and the auto-height flag into the controls. OK writes the id, latitude,
 * longitude, name and auto-height back into that same dictionary, and Cancel closes the form
 * without changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaLix.Properties;

namespace TorsaLix
{
    public partial class weatherEdit : Form
    {
        private Dictionary<string, object> parList;

        public weatherEdit(Dictionary<string, object> list)
        {
            InitializeComponent();
            Icon = Resources.logo_ico;
            parList = list;
		
            cityEdit.SetCityLocation(Convert.ToInt32(parList["id"]));
            autoHeightCBox.Checked = Convert.ToBoolean(parList["autoHeight"]);
        }

        private void OkBtnClick(object sender, EventArgs e)
        {
            parList["id"] = cityEdit.GetCityId();
            parList["lat"] = cityEdit.GetCityLatitude();
            parList["lon"] = cityEdit.GetCityLongitude();
            parList["name"] = cityEdit.GetCityName();
            parList["autoHeight"] = autoHeightCBox.Checked;

            Close();
        }

        private void CancBtnClick(object sender, EventArgs e)
        {
            Close();
        }

        private void weatherEdit_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, after the constructor has already passed the stored id to
            // SetCityLocation.
            cityEdit.Activate();
        }
    }
}
