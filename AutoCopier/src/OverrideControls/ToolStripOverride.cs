/*
 * Draws tool strips with the professional renderer but leaves out the border, whose render
 * override does nothing.
 */
using System.Windows.Forms;

namespace OverrideControls
{
    public class ToolStripOverride : ToolStripProfessionalRenderer
    {
        public ToolStripOverride()
        {
        }
        
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

    }
}
