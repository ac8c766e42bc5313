// Stand-in for LemonUI's screen elements (LemonUI.Elements): ScaledTexture, ScaledRectangle and ScaledText. They keep
// their position, size, colour, texture and text; Draw shows nothing here (there is no screen), except that a
// ScaledText writes its text as a [text] line when it is drawn with text it did not show last time.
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
        public SizeF Size { get; set; }
        public Color Color { get; set; } = Color.White;
        public string Dictionary { get; set; }
        public string Texture { get; set; }

        public ScaledTexture(string dictionary, string texture)
            : this(PointF.Empty, SizeF.Empty, dictionary, texture)
        {
        }

        public ScaledTexture(PointF position, SizeF size, string dictionary, string texture)
        {
            Position = position;
            Size = size;
            Dictionary = dictionary ?? string.Empty;
            Texture = texture ?? string.Empty;
        }

        public void Draw()
        {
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
        public float Scale { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; } = Color.White;
        public Alignment Alignment { get; set; }

        /// <summary>
        /// The width at which the text wraps; 0 for none.
        /// </summary>
        public float WordWrap { get; set; }

        public ScaledText(PointF position, string text)
            : this(position, text, 1f, Font.ChaletLondon)
        {
        }

        public ScaledText(PointF position, string text, float scale)
            : this(position, text, scale, Font.ChaletLondon)
        {
        }

        public ScaledText(PointF position, string text, float scale, Font font)
        {
            Position = position;
            Text = text ?? string.Empty;
            Scale = scale;
            Font = font;
        }

        string lastDrawn;

        public void Draw()
        {
            if (Text == lastDrawn)
                return;
            lastDrawn = Text;
            if (!string.IsNullOrEmpty(Text))
                new TextElement(Text, Position, Scale).Draw();
        }
    }
}
