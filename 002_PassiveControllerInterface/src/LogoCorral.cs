/*
 * Shows at most one model logo at a time. Seven picture boxes are stacked over the whole control,
 * and SetDisplay hides all but the one that matches the given model. Each model family shares one
 * logo across its plain, unregistered and legacy variants. NONE, the HST values and any value
 * without its own case fall back to the blank box.
 */
using PassiveControllerEntities;
using PassiveControllerInterface.Properties;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public partial class LogoCorral : UserControl
    {
        /// <summary>
        /// Docking every box to Fill puts all seven at the same bounds and overrides the designer
        /// locations, so the Visible flags alone decide which logo is seen.
        /// </summary>
        public LogoCorral()
        {
            InitializeComponent();

            // Sets that you want to auto resize picture box while keeping aspect ratio
            picBlank.Dock = DockStyle.Fill;
            picHSD.Dock = DockStyle.Fill;
            picHGL.Dock = DockStyle.Fill;
            picHGP.Dock = DockStyle.Fill;   
            picHSL.Dock = DockStyle.Fill;
            picHSE.Dock = DockStyle.Fill;
            picHGM.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Every branch sets all seven Visible flags, so the result depends only on the model
        /// passed in and not on what was shown before; for example HGL_LEGACY leaves only picHGL
        /// visible.
        /// </summary>
        public void SetDisplay(Models model)
        {
            switch (model)
            {
                case Models.HSD_FACTORY:
                case Models.HSD_UNREGISTERED:
                case Models.HSD_LEGACY:
                    picBlank.Visible = false;
                    picHSD.Visible = true;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    picHGM.Visible = false;
                    break;

                case Models.HGL_FACTORY:
                case Models.HGL_UNREGISTERED:
                case Models.HGL_LEGACY:
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = true;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    picHGM.Visible = false;
                    break;

                case Models.HGP_FACTORY:
                case Models.HGP_UNREGISTERED:
                case Models.HGP_LEGACY:
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = true;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    picHGM.Visible = false;
                    break;

                case Models.HSL_FACTORY:
                case Models.HSL_UNREGISTERED:
                case Models.HSL_LEGACY:
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = true;
                    picHSE.Visible = false;
                    picHGM.Visible = false;
                    break;

                // picBlank has no image assigned in the designer, so choosing it shows only the
                // control's white background.
                case Models.NONE:
                case Models.HST:
                case Models.HST_UNREGISTERED:
                default:
                    picBlank.Visible = true;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    picHGM.Visible = false;
                    break;

                // These cases sit below default, which changes nothing: C# matches case labels
                // regardless of their order, so HSE values still reach this branch.
                case Models.HSE_FACTORY:
                case Models.HSE_UNREGISTERED:
                case Models.HSE_LEGACY:
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = true;
                    picHGM.Visible = false;
                    break;

                case Models.HGM:
                case Models.HGM_UNREGISTERED:
                case Models.HGM_LEGACY:
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    picHGM.Visible = true;
                    break;
            }
        }
    }
}
