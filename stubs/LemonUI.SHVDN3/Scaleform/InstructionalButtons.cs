// Stand-in for LemonUI's LemonUI.Scaleform.InstructionalButtons and InstructionalButton: the row of control hints at
// the bottom right of the screen. Keeps its buttons and visibility; Draw shows nothing here.
using System.Collections.Generic;
using GTA;

namespace LemonUI.Scaleform
{
    /// <summary>
    /// One hint: a description and the control it names.
    /// </summary>
    public class InstructionalButton
    {
        public string Description { get; set; }
        public Control Control { get; set; }

        public InstructionalButton(string description, Control control)
        {
            Description = description ?? string.Empty;
            Control = control;
        }
    }

    public class InstructionalButtons : IProcessable
    {
        public bool Visible { get; set; }

        public List<InstructionalButton> Buttons { get; } = new List<InstructionalButton>();

        public InstructionalButtons(params InstructionalButton[] buttons)
        {
            if (buttons != null)
            {
                Buttons.AddRange(buttons);
            }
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
