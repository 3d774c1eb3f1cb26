/*
 * Counts the software revision levels above the one detected on the device, and defines a user
 * control that stacks six logo picture boxes in one spot so that a model value picks which one
 * shows. SoftwareRevStatus reads two statuses from data and filters SoftwareRevHierarchy values by
 * their integer value. LogoCorral's designer code lays the boxes out in a row, then its
 * constructor docks each one to fill the control so that they overlap. SetDisplay then sets
 * visibility so one box shows per model family, with the blank box for unknown, unset or any other
 * model.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PassiveControllerEntities;

namespace PassiveControllerInterface
{
    public partial class FrmInterface : Form
    {
        #region Software Features Available

        /// <summary>
        /// Compares two enum types by their integer values only: a SoftwareRevHierarchy member
        /// counts when its number is greater than detectedRev's number. For example, if detectedRev
        /// is 2 and the revision enum held members 0 through 4, members 3 and 4 would pass and
        /// tmpNum would be 2.
        /// </summary>
        void SoftwareRevStatus()
        {
            SoftwareRevUpdateHierarchy updateSoftwareStatus = data.GetSoftwareFeatureStatus();
            SoftwareRevUpdateHierarchy detectedRev = data.GetDetectedDeviceStatus();
            var softwareValues = Enum.GetValues(typeof(SoftwareRevHierarchy)).Cast<SoftwareRevHierarchy>().Where(s => (int)s > (int)detectedRev).ToList<SoftwareRevHierarchy>();
            int tmpNum = softwareValues.Count;
        }

        #endregion
    }
    public class LogoCorral : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picBlank;
        private System.Windows.Forms.PictureBox picHGP;
        private System.Windows.Forms.PictureBox picHSD;
        private System.Windows.Forms.PictureBox picHGL;
        private System.Windows.Forms.PictureBox picHSL;
        private System.Windows.Forms.PictureBox picHSE;
        /// <summary>
        /// Docking every box with Fill overrides the separate locations set in InitializeComponent,
        /// so all six cover the whole control and only visibility decides which one is seen. This
        /// must run after InitializeComponent, which creates the boxes.
        /// </summary>
        public LogoCorral()
        {
            InitializeComponent();

            picBlank.Dock = System.Windows.Forms.DockStyle.Fill;
            picHSD.Dock = System.Windows.Forms.DockStyle.Fill;
            picHGL.Dock = System.Windows.Forms.DockStyle.Fill;
            picHGP.Dock = System.Windows.Forms.DockStyle.Fill;
            picHSL.Dock = System.Windows.Forms.DockStyle.Fill;
            picHSE.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// Each case sets all six Visible flags, so the result doesn't depend on any earlier call
        /// and exactly one box ends up visible. For example, HGL2INV falls through to the HGL group
        /// and leaves only picHGL shown, while UNKNOWN, UNSET and any value not listed show
        /// picBlank. Adding a new box means adding its flag to every case.
        /// </summary>
        public void SetDisplay(Models model)
        {
            switch (model)
            {
                case (Models.HSD1):
                case (Models.HSD2):
                case (Models.HSD2INV):
                    picBlank.Visible = false;
                    picHSD.Visible = true;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    break;
                case (Models.HGL1):
                case (Models.HGL2):
                case (Models.HGL2INV):
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = true;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    break;
                case (Models.HGP1):
                case (Models.HGP2):
                case (Models.HGP2INV):
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = true;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    break;
                case (Models.HSL1):
                case (Models.HSL2):
                case (Models.HSL2INV):
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = true;
                    picHSE.Visible = false;
                    break;
                case (Models.UNKNOWN):
                case (Models.UNSET):
                    picBlank.Visible = true;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    break;
                case (Models.HSE1):
                case (Models.HSE2):
                case (Models.HSE2INV):
                    picBlank.Visible = false;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = true;
                    break;
                default:
                    picBlank.Visible = true;
                    picHSD.Visible = false;
                    picHGL.Visible = false;
                    picHGP.Visible = false;
                    picHSL.Visible = false;
                    picHSE.Visible = false;
                    break;
            }
 
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal; the picture boxes, being in
        /// Controls, are disposed by the base call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every box except picBlank is set hidden here, so the blank box is what shows until
        /// SetDisplay is first called.
        /// </summary>
        private void InitializeComponent()
        {
            this.picHSE = new System.Windows.Forms.PictureBox();
            this.picHSL = new System.Windows.Forms.PictureBox();
            this.picHGL = new System.Windows.Forms.PictureBox();
            this.picHSD = new System.Windows.Forms.PictureBox();
            this.picHGP = new System.Windows.Forms.PictureBox();
            this.picBlank = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHSE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBlank)).BeginInit();
            this.SuspendLayout();
            // 
            // picHSE
            // 
            this.picHSE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHSE.ErrorImage = ((System.Drawing.Image)(global::PassiveControllerInterface.Properties.Resources.HSE_logo));
            this.picHSE.Image = ((System.Drawing.Image)(global::PassiveControllerInterface.Properties.Resources.HSE_logo));
            this.picHSE.InitialImage = ((System.Drawing.Image)(global::PassiveControllerInterface.Properties.Resources.HSE_logo));
            this.picHSE.Location = new System.Drawing.Point(843, 3);
            this.picHSE.Name = "picHSE";
            this.picHSE.Size = new System.Drawing.Size(162, 161);
            this.picHSE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHSE.TabIndex = 5;
            this.picHSE.TabStop = false;
            this.picHSE.Visible = false;
            // 
            // picHSL
            // 
            this.picHSL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHSL.Image = ((System.Drawing.Image)(global::PassiveControllerInterface.Properties.Resources.HSL_logo));
            this.picHSL.Location = new System.Drawing.Point(675, 3);
            this.picHSL.Name = "picHSL";
            this.picHSL.Size = new System.Drawing.Size(162, 161);
            this.picHSL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHSL.TabIndex = 4;
            this.picHSL.TabStop = false;
            this.picHSL.Visible = false;
            // 
            // picHGL
            // 
            this.picHGL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picHGL.Image = ((System.Drawing.Image)(global::PassiveControllerInterface.Properties.Resources.HGL_logo));
            this.picHGL.Location = new System.Drawing.Point(507, 3);
            this.picHGL.Name = "picHGL";
            this.picHGL.Size = new System.Drawing.Size(162, 161);
            this.picHGL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHGL.TabIndex = 3;
            this.picHGL.TabStop = false;
            this.picHGL.Visible = false;
            // 
            // picHSD
            // 
            this.picHSD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHSD.Image = ((System.Drawing.Image)(global::PassiveControllerInterface.Properties.Resources.HSD_logo));
            this.picHSD.Location = new System.Drawing.Point(339, 3);
            this.picHSD.Name = "picHSD";
            this.picHSD.Size = new System.Drawing.Size(162, 161);
            this.picHSD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHSD.TabIndex = 2;
            this.picHSD.TabStop = false;
            this.picHSD.Visible = false;
            // 
            // picHGP
            // 
            this.picHGP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHGP.Image = ((System.Drawing.Image)(global::PassiveControllerInterface.Properties.Resources.HGP_logo));
            this.picHGP.Location = new System.Drawing.Point(171, 3);
            this.picHGP.Name = "picHGP";
            this.picHGP.Size = new System.Drawing.Size(162, 161);
            this.picHGP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHGP.TabIndex = 1;
            this.picHGP.TabStop = false;
            this.picHGP.Visible = false;
            // 
            // picBlank
            // 
            this.picBlank.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBlank.Location = new System.Drawing.Point(3, 3);
            this.picBlank.Name = "picBlank";
            this.picBlank.Size = new System.Drawing.Size(162, 161);
            this.picBlank.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBlank.TabIndex = 0;
            this.picBlank.TabStop = false;
            // 
            // LogoCorral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picHSE);
            this.Controls.Add(this.picHSL);
            this.Controls.Add(this.picHGL);
            this.Controls.Add(this.picHSD);
            this.Controls.Add(this.picHGP);
            this.Controls.Add(this.picBlank);
            this.Name = "LogoCorral";
            this.Size = new System.Drawing.Size(1018, 171);
            ((System.ComponentModel.ISupportInitialize)(this.picHSE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBlank)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
