/*
 * Holds the colour palette of the user interface as a set of fields that callers read after
 * construction. Field initializers give dark-theme values. The constructor then picks a theme, and
 * one of the two set methods overwrites the palette. colourCurrentBack is copied from the chosen
 * first-row colour last.
 */
using System.Drawing;

namespace AutoCopier
{
    class Skin
    {
        /// <summary>
        /// Any value other than Dark gets the light palette in the constructor.
        /// </summary>
        internal enum SkinType
        {
            Light,
            Dark
        };
        internal Color ColourMainBackground = Color.FromArgb(255, 2, 12, 77);
        internal Color ColourPanels = Color.FromArgb(255, 41, 44, 69);
        internal Color ColourText = Color.FromArgb(255, 249, 250, 237);
        /// <summary>
        /// The three-argument FromArgb gives alpha 255, so this matches the four-argument form used
        /// by the other fields.
        /// </summary>
        internal Color ColourTextHeading = Color.FromArgb(249, 250, 237);
        internal Color ColourColumnHeaderTop = Color.FromArgb(255, 22, 26, 64);
        internal Color ColourColumnHeaderBottom = Color.FromArgb(255, 104, 108, 148);
        internal Color ColourColumnHeaderText = Color.FromArgb(255, 255, 255, 255);
        internal Color ColourSelectedRowBackground = Color.FromArgb(255, 90, 106, 242);
        internal Color ColourSelectedRowText = Color.FromArgb(255, 255, 255, 255);
        /// <summary>
        /// Fields without an initializer start as default(Color), which is Color.Empty, and get a
        /// real value only from setSkinDark or setSkinLight.
        /// </summary>
        internal Color ColourNormalRowBackground;
        internal Color ColourNormalRowText = Color.FromArgb(255, 255, 255, 255);
        internal Color ColourRowBackFirst = Color.FromArgb(255, 0, 0, 139);
        internal Color ColourRowBackAlt = Color.FromArgb(255, 0, 0, 100);
        internal Color ColourBorder = Color.FromArgb(255, 75, 75, 75);
        internal Color ColourRowFront = Color.FromArgb(255, 249, 250, 237);
        internal Color ColourWatchedFront;
        internal Color ColourWatchedBack;
        internal Color ColourWatchingFront;
        internal Color ColourWatchingBack;
        internal Color colourMenuBack = Color.DarkSlateGray;
        internal Color colourMenuFront = Color.White;
        internal Color colourCurrentBack;
        /// <summary>
        /// No code in this class assigns colourCurrentFore, so it keeps default(Color).
        /// </summary>
        internal Color colourCurrentFore;
        internal Color colourToolStripBackground;
        internal Color colourWorkingBackground;
        /// <summary>
        /// Records which theme the constructor applied; changing it later does not recolour any
        /// field.
        /// </summary>
        internal SkinType CurrentType;

        internal Skin(SkinType vSkinType)
        {
            CurrentType = vSkinType;


            if (vSkinType == SkinType.Dark)
            {
                setSkinDark();
            }
            else
            {
                setSkinLight();
            }
            // Runs after the palette is set, so it takes the chosen theme's first-row colour, for
            // example Azure in the light skin. Placed above the if, it would keep the dark
            // initializer value instead.
            colourCurrentBack = this.ColourRowBackFirst;
        }

        /// <summary>
        /// Repeats most of the field initializer values and also fills the fields that have no
        /// initializer, such as the watched, watching, tool strip and working colours.
        /// </summary>
        private void setSkinDark()
        {
            ColourMainBackground = Color.FromArgb(255, 2, 12, 77);
            ColourPanels = Color.FromArgb(255, 41, 44, 69);
            ColourText = Color.FromArgb(255, 249, 250, 237);
            ColourColumnHeaderTop = Color.FromArgb(255, 22, 26, 64);
            ColourColumnHeaderBottom = Color.FromArgb(255, 104, 108, 148);
            ColourColumnHeaderText = Color.FromArgb(255, 255, 255, 255);
            ColourSelectedRowBackground = Color.FromArgb(255, 90, 106, 242);
            ColourSelectedRowText = Color.FromArgb(255, 255, 255, 255);
            ColourNormalRowText = Color.FromArgb(255, 255, 255, 255);
            ColourNormalRowBackground = Color.FromArgb(255, 60, 76, 202);
            ColourRowBackFirst = Color.FromArgb(255, 0, 0, 139);
            ColourRowBackAlt = Color.FromArgb(255, 0, 0, 100);
            ColourBorder = Color.FromArgb(255, 75, 75, 75);
            ColourRowFront = Color.FromArgb(255, 249, 250, 237);
            ColourWatchedFront = Color.FromArgb(255, 229, 230, 217);
            ColourWatchedBack = Color.FromArgb(255, 50, 50, 139);
            ColourWatchingFront = Color.FromArgb(255, 229, 230, 217);
            ColourWatchingBack = Color.FromArgb(255, 171, 39, 68);

            colourMenuBack = Color.DimGray;
            colourMenuFront = Color.White;

            colourToolStripBackground = Color.FromArgb(255, 45, 45, 45);

            colourWorkingBackground = Color.IndianRed;
            ColourTextHeading = Color.FromArgb(255, 195, 195, 217);
        }
        /// <summary>
        /// The menu and tool strip colours are the same as in the dark skin; the other fields get
        /// light-theme values.
        /// </summary>
        private void setSkinLight()
        {
            ColourMainBackground = Color.WhiteSmoke;
            ColourPanels = Color.White;
            ColourText = Color.Black;
            ColourColumnHeaderTop = Color.Gray;
            ColourColumnHeaderBottom = Color.Silver;
            ColourColumnHeaderText = Color.Black;
            ColourSelectedRowBackground = Color.SlateBlue;
            ColourSelectedRowText = Color.White;
            ColourNormalRowBackground = Color.AliceBlue;
            ColourNormalRowText = Color.Black;
            ColourRowBackFirst = Color.Azure;
            ColourRowBackAlt = Color.Beige;
            ColourBorder = Color.Black;
            ColourRowFront = Color.Black;
            ColourWatchedFront = Color.Gray;
            ColourWatchedBack = Color.AliceBlue;
            ColourWatchingFront = Color.FromArgb(255, 105, 105, 160);
            ColourWatchingBack = Color.FromArgb(255, 171, 39, 68);
            colourMenuBack = Color.DimGray;
            colourMenuFront = Color.White;

            colourToolStripBackground = Color.FromArgb(255, 45, 45, 45);

            colourWorkingBackground = Color.Firebrick;
            ColourTextHeading = Color.FromArgb(255, 255, 128, 0);
        }
    }
}
