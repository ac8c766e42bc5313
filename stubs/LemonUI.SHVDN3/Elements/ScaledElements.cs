// Stand-in for LemonUI's screen elements (LemonUI.Elements): ScaledTexture, ScaledRectangle and ScaledText. They keep
// what the code sets on them (position, colour, texture, text …). There is no screen: Draw writes what appears to
// Console.Out, once when the element appears (was not drawn the frame before) or its texture or text changes, as
// "[texture] dictionary/name" and "[text] …" lines.
using System;
using System.Drawing;
using GTA.UI;
using Font = GTA.UI.Font;

namespace LemonUI.Elements
{
    /// <summary>
    /// A texture from a texture dictionary of the game.
    /// </summary>
    public class ScaledTexture
    {
        public PointF Position { get; set; }
        public Color Color { get; set; } = Color.White;
        public string Dictionary { get; set; }
        public string Texture { get; set; }

        public ScaledTexture(PointF position, SizeF size, string dictionary, string texture)
        {
            Position = position;
            Dictionary = dictionary ?? string.Empty;
            Texture = texture ?? string.Empty;
        }

        private int lastFrame = -2;
        private string lastTexture;

        public void Draw()
        {
            if (GTA.Game.FrameCount - lastFrame > 1 || Texture != lastTexture)
            {
                Console.Out.WriteLine("[texture] " + Dictionary + "/" + Texture);
            }
            lastFrame = GTA.Game.FrameCount;
            lastTexture = Texture;
        }
    }

    /// <summary>
    /// A plain coloured rectangle.
    /// </summary>
    public class ScaledRectangle
    {
        public PointF Position { get; set; }
        public SizeF Size { get; set; }
        public Color Color { get; set; } = Color.White;

        public ScaledRectangle(PointF position, SizeF size)
        {
            Position = position;
            Size = size;
        }

        public void Draw()
        {
        }
    }

    /// <summary>
    /// A line of text on the screen.
    /// </summary>
    public class ScaledText
    {
        public PointF Position { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; } = Color.White;
        public Alignment Alignment { get; set; }

        /// <summary>
        /// The width at which the text wraps; 0 for none.
        /// </summary>
        public float WordWrap { get; set; }

        public ScaledText(PointF position, string text, float scale)
            : this(position, text, scale, Font.ChaletLondon)
        {
        }

        public ScaledText(PointF position, string text, float scale, Font font)
        {
            Position = position;
            Text = text ?? string.Empty;
            Font = font;
        }

        private int lastFrame = -2;
        private string lastText;

        public void Draw()
        {
            if ((GTA.Game.FrameCount - lastFrame > 1 || Text != lastText) && !string.IsNullOrEmpty(Text))
            {
                Console.Out.WriteLine("[text] " + Menus.NativeMenu.Clean(Text));
            }
            lastFrame = GTA.Game.FrameCount;
            lastText = Text;
        }
    }
}
