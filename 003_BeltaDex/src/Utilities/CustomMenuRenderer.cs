using System.Windows.Forms;

namespace BeltaDex.Utilities
{
    /// <summary>
    /// Renderer of the main menu: the professional renderer, whose RoundedEdges MainForm turns off.
    /// </summary>
    public class CustomMenuRenderer : ToolStripProfessionalRenderer
    {
    }
}
