namespace AutoMorningMail
{
    partial class Form4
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.SendButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMailSubject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Cond4 = new System.Windows.Forms.CheckBox();
            this.Cond3 = new System.Windows.Forms.CheckBox();
            this.Cond2 = new System.Windows.Forms.CheckBox();
            this.Cond1 = new System.Windows.Forms.CheckBox();
            this.txtMailBody = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkCc = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(463, 451);
            this.btnCancel.Name = IniLiterals.Name_btnCancel;
            this.btnCancel.Size = new System.Drawing.Size(95, 49);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = IniLiterals.Btn_Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SendButton
            // 
            this.SendButton.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SendButton.Location = new System.Drawing.Point(307, 451);
            this.SendButton.Name = IniLiterals.Name_SendButton;
            this.SendButton.Size = new System.Drawing.Size(150, 49);
            this.SendButton.TabIndex = 12;
            this.SendButton.Text = IniLiterals.Btn_Send;
            this.SendButton.UseVisualStyleBackColor = true;
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(17, 21);
            this.label1.Name = IniLiterals.Name_label1;
            this.label1.Size = new System.Drawing.Size(39, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = IniLiterals.Lbl_To;
            // 
            // txtMailSubject
            // 
            this.txtMailSubject.BackColor = System.Drawing.Color.Ivory;
            this.txtMailSubject.Font = new System.Drawing.Font(IniLiterals.Font_Input, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtMailSubject.Location = new System.Drawing.Point(63, 61);
            this.txtMailSubject.Name = IniLiterals.Name_txtMailSubject;
            this.txtMailSubject.Size = new System.Drawing.Size(143, 31);
            this.txtMailSubject.TabIndex = 17;
            this.txtMailSubject.Text = IniLiterals.Txt_Subject;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(17, 67);
            this.label2.Name = IniLiterals.Name_label2;
            this.label2.Size = new System.Drawing.Size(39, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = IniLiterals.Lbl_Subject;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.txtMemo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.Cond4);
            this.groupBox1.Controls.Add(this.Cond3);
            this.groupBox1.Controls.Add(this.Cond2);
            this.groupBox1.Controls.Add(this.Cond1);
            this.groupBox1.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(12, 165);
            this.groupBox1.Name = IniLiterals.Name_groupBox1;
            this.groupBox1.Size = new System.Drawing.Size(547, 259);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = IniLiterals.Grp_Conditions;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(21, 160);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = IniLiterals.Name_txtMemo;
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMemo.Size = new System.Drawing.Size(520, 85);
            this.txtMemo.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 141);
            this.label4.Name = IniLiterals.Name_label4;
            this.label4.Size = new System.Drawing.Size(39, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = IniLiterals.Lbl_Memo;
            // 
            // Cond4
            // 
            this.Cond4.AutoSize = true;
            this.Cond4.Location = new System.Drawing.Point(21, 111);
            this.Cond4.Name = IniLiterals.Name_Cond4;
            this.Cond4.Size = new System.Drawing.Size(173, 20);
            this.Cond4.TabIndex = 3;
            this.Cond4.Text = IniLiterals.Chk_Cond4;
            this.Cond4.UseVisualStyleBackColor = true;
            // 
            // Cond3
            // 
            this.Cond3.AutoSize = true;
            this.Cond3.Location = new System.Drawing.Point(21, 84);
            this.Cond3.Name = IniLiterals.Name_Cond3;
            this.Cond3.Size = new System.Drawing.Size(100, 20);
            this.Cond3.TabIndex = 2;
            this.Cond3.Text = IniLiterals.Chk_Cond3;
            this.Cond3.UseVisualStyleBackColor = true;
            // 
            // Cond2
            // 
            this.Cond2.AutoSize = true;
            this.Cond2.Location = new System.Drawing.Point(21, 57);
            this.Cond2.Name = IniLiterals.Name_Cond2;
            this.Cond2.Size = new System.Drawing.Size(186, 20);
            this.Cond2.TabIndex = 1;
            this.Cond2.Text = IniLiterals.Chk_Cond2;
            this.Cond2.UseVisualStyleBackColor = true;
            // 
            // Cond1
            // 
            this.Cond1.AutoSize = true;
            this.Cond1.Location = new System.Drawing.Point(21, 30);
            this.Cond1.Name = IniLiterals.Name_Cond1;
            this.Cond1.Size = new System.Drawing.Size(147, 20);
            this.Cond1.TabIndex = 0;
            this.Cond1.Text = IniLiterals.Chk_Cond1;
            this.Cond1.UseVisualStyleBackColor = true;
            // 
            // txtMailBody
            // 
            this.txtMailBody.Font = new System.Drawing.Font(IniLiterals.Font_Input, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtMailBody.Location = new System.Drawing.Point(62, 111);
            this.txtMailBody.Name = IniLiterals.Name_txtMailBody;
            this.txtMailBody.Size = new System.Drawing.Size(496, 31);
            this.txtMailBody.TabIndex = 4;
            this.txtMailBody.Text = IniLiterals.Txt_Body;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(17, 117);
            this.label3.Name = IniLiterals.Name_label3;
            this.label3.Size = new System.Drawing.Size(39, 16);
            this.label3.TabIndex = 19;
            this.label3.Text = IniLiterals.Lbl_Body;
            // 
            // chkCc
            // 
            this.chkCc.AutoSize = true;
            this.chkCc.Font = new System.Drawing.Font(IniLiterals.Font_Default, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkCc.Location = new System.Drawing.Point(307, 430);
            this.chkCc.Name = IniLiterals.Name_chkCc;
            this.chkCc.Size = new System.Drawing.Size(158, 20);
            this.chkCc.TabIndex = 20;
            this.chkCc.Text = IniLiterals.Chk_Cc;
            this.chkCc.UseVisualStyleBackColor = true;
            this.chkCc.CheckedChanged += new System.EventHandler(this.chkCc_CheckedChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = System.Drawing.Color.Ivory;
            this.linkLabel1.Font = new System.Drawing.Font(IniLiterals.Font_Input, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.linkLabel1.Location = new System.Drawing.Point(66, 15);
            this.linkLabel1.Name = IniLiterals.Name_linkLabel1;
            this.linkLabel1.Size = new System.Drawing.Size(491, 31);
            this.linkLabel1.TabIndex = 21;
            this.linkLabel1.Text = IniLiterals.Name_linkLabel1;
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(571, 512);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.chkCc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMailBody);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtMailSubject);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.SendButton);
            this.Font = new System.Drawing.Font(IniLiterals.Font_Default, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = IniLiterals.Name_Form4;
            this.Text = IniLiterals.Form4_Title;
            this.Load += new System.EventHandler(this.Form4_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMailSubject;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox Cond4;
        private System.Windows.Forms.CheckBox Cond3;
        private System.Windows.Forms.CheckBox Cond2;
        private System.Windows.Forms.CheckBox Cond1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMailBody;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkCc;
        private System.Windows.Forms.Label linkLabel1;
    }
}
