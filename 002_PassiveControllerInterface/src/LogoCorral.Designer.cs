namespace PassiveControllerInterface
{
    partial class LogoCorral
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picHGM = new System.Windows.Forms.PictureBox();
            this.picHSE = new System.Windows.Forms.PictureBox();
            this.picHSL = new System.Windows.Forms.PictureBox();
            this.picHGL = new System.Windows.Forms.PictureBox();
            this.picHSD = new System.Windows.Forms.PictureBox();
            this.picHGP = new System.Windows.Forms.PictureBox();
            this.picBlank = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHGM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBlank)).BeginInit();
            this.SuspendLayout();
            // 
            // picHGM
            // 
            this.picHGM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHGM.ErrorImage = global::PassiveControllerInterface.Properties.Resources.HGM;
            this.picHGM.Image = global::PassiveControllerInterface.Properties.Resources.HGM;
            this.picHGM.InitialImage = global::PassiveControllerInterface.Properties.Resources.HGM;
            this.picHGM.Location = new System.Drawing.Point(1011, 3);
            this.picHGM.Name = "picHGM";
            this.picHGM.Size = new System.Drawing.Size(162, 161);
            this.picHGM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHGM.TabIndex = 6;
            this.picHGM.TabStop = false;
            this.picHGM.Visible = false;
            // 
            // picHSE
            // 
            this.picHSE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHSE.ErrorImage = global::PassiveControllerInterface.Properties.Resources.HSE_logo;
            this.picHSE.Image = global::PassiveControllerInterface.Properties.Resources.HSE_logo;
            this.picHSE.InitialImage = global::PassiveControllerInterface.Properties.Resources.HSE_logo;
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
            this.picHSL.Image = global::PassiveControllerInterface.Properties.Resources.HSL_logo;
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
            this.picHGL.Image = global::PassiveControllerInterface.Properties.Resources.HGL_logo;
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
            this.picHSD.Image = global::PassiveControllerInterface.Properties.Resources.HSD_logo;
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
            this.picHGP.Image = global::PassiveControllerInterface.Properties.Resources.HGP_logo;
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
            this.Controls.Add(this.picHGM);
            this.Controls.Add(this.picHSE);
            this.Controls.Add(this.picHSL);
            this.Controls.Add(this.picHGL);
            this.Controls.Add(this.picHSD);
            this.Controls.Add(this.picHGP);
            this.Controls.Add(this.picBlank);
            this.Name = "LogoCorral";
            this.Size = new System.Drawing.Size(1183, 175);
            ((System.ComponentModel.ISupportInitialize)(this.picHGM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHSD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBlank)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picBlank;
        private System.Windows.Forms.PictureBox picHGP;
        private System.Windows.Forms.PictureBox picHSD;
        private System.Windows.Forms.PictureBox picHGL;
        private System.Windows.Forms.PictureBox picHSL;
        private System.Windows.Forms.PictureBox picHSE;
        private System.Windows.Forms.PictureBox picHGM;
    }
}
