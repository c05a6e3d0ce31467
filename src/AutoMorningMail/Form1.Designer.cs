namespace AutoMorningMail
{
    partial class Form1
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
            this.btnMail = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnMail
            // 
            this.btnMail.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMail.Location = new System.Drawing.Point(12, 12);
            this.btnMail.Name = IniLiterals.Name_btnMail;
            this.btnMail.Size = new System.Drawing.Size(260, 49);
            this.btnMail.TabIndex = 0;
            this.btnMail.Text = IniLiterals.Btn_Mail;
            this.btnMail.UseVisualStyleBackColor = true;
            this.btnMail.Click += new System.EventHandler(this.btnMail_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 73);
            this.Controls.Add(this.btnMail);
            this.Font = new System.Drawing.Font(IniLiterals.Font_Default, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = IniLiterals.Name_Form1;
            this.Text = IniLiterals.Form1_Title;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnMail;
    }
}
