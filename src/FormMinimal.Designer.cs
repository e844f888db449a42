namespace MediaStorm
{
    partial class formMinimal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMinimal));
            this.buttonMainMode = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // buttonMainMode
            this.buttonMainMode.BackColor = System.Drawing.Color.Transparent;
            this.buttonMainMode.BackgroundImage = global::MediaStorm.Properties.Resources.ffullmode32;
            this.buttonMainMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonMainMode.Location = new System.Drawing.Point(336, 48);
            this.buttonMainMode.Name = "buttonMainMode";
            this.buttonMainMode.Size = new System.Drawing.Size(40, 40);
            this.buttonMainMode.TabIndex = 4;
            this.buttonMainMode.UseVisualStyleBackColor = false;
            this.buttonMainMode.Click += new System.EventHandler(this.buttonMainMode_Click);

            // buttonPrevious
            this.buttonPrevious.BackColor = System.Drawing.Color.Transparent;
            this.buttonPrevious.BackgroundImage = global::MediaStorm.Properties.Resources.pprevious48;
            this.buttonPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonPrevious.Location = new System.Drawing.Point(91, 16);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(60, 60);
            this.buttonPrevious.TabIndex = 3;
            this.buttonPrevious.UseVisualStyleBackColor = false;

            // buttonNext
            this.buttonNext.BackColor = System.Drawing.Color.Transparent;
            this.buttonNext.BackgroundImage = global::MediaStorm.Properties.Resources.pnext48;
            this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonNext.Location = new System.Drawing.Point(228, 16);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(60, 60);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.UseVisualStyleBackColor = false;

            // buttonPlay
            this.buttonPlay.BackColor = System.Drawing.Color.Transparent;
            this.buttonPlay.BackgroundImage = global::MediaStorm.Properties.Resources.pplay64;
            this.buttonPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonPlay.Location = new System.Drawing.Point(153, 9);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(74, 74);
            this.buttonPlay.TabIndex = 0;
            this.buttonPlay.UseVisualStyleBackColor = false;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);

            // formMinimal
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Red;
            this.ClientSize = new System.Drawing.Size(377, 89);
            this.ControlBox = false;
            this.Controls.Add(this.buttonMainMode);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPlay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "formMinimal";
            this.Text = "MediaStorm";
            this.TransparencyKey = System.Drawing.Color.Red;
            this.Activated += new System.EventHandler(this.formMinimal_Activated);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.formMinimal_Paint);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonMainMode;
    }
}
