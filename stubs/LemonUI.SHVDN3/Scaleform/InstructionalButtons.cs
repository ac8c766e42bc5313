// Stand-in for LemonUI's LemonUI.Scaleform.InstructionalButtons and InstructionalButton: the row of control hints at
// the bottom right of the screen. Draw shows nothing here, so the buttons are not kept.
using GTA;

namespace LemonUI.Scaleform
{
    /// <summary>
    /// One hint: a description and the control it names.
    /// </summary>
    public class InstructionalButton
    {
        public InstructionalButton(string description, Control control)
        {
        }
    }

    public class InstructionalButtons : IProcessable
    {
        public bool Visible { get; set; }

        public InstructionalButtons(params InstructionalButton[] buttons)
        {
        }

        public void Draw()
        {
        }

        public void Process()
        {
            Draw();
        }
    }
}
