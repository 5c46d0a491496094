namespace CALRIZATermKL6831KL6841.Controls
{
    partial class Commands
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
            this.textBoxDrivePosDec = new System.Windows.Forms.TextBox();
            this.buttonDrivePos = new System.Windows.Forms.Button();
            this.textBoxReadPosDec = new System.Windows.Forms.TextBox();
            this.buttonPosRead = new System.Windows.Forms.Button();
            this.textBoxWritePos2Dec = new System.Windows.Forms.TextBox();
            this.buttonWritePos2 = new System.Windows.Forms.Button();
            this.textBoxReadPos2Dec = new System.Windows.Forms.TextBox();
            this.buttonReadPos2 = new System.Windows.Forms.Button();
            this.buttonDrivePos2 = new System.Windows.Forms.Button();
            this.textBoxWritePos1Dec = new System.Windows.Forms.TextBox();
            this.buttonWritePos1 = new System.Windows.Forms.Button();
            this.textBoxReadPos1Dec = new System.Windows.Forms.TextBox();
            this.buttonReadPos1 = new System.Windows.Forms.Button();
            this.buttonDrivePos1 = new System.Windows.Forms.Button();
            this.buttonDownStep = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonUpStep = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.comboBoxUpStepDegree = new System.Windows.Forms.ComboBox();
            this.comboBoxDownStepDegree = new System.Windows.Forms.ComboBox();
            this.labelDownStepUnit = new System.Windows.Forms.Label();
            this.labelUpStepUnit = new System.Windows.Forms.Label();
            this.textBoxReadPosPercent = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDrivePosPercent = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxWritePos1Percent = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxReadPos1Percent = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxWritePos2Percent = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxReadPos2Percent = new System.Windows.Forms.TextBox();
            this.labelDegreeTop = new System.Windows.Forms.Label();
            this.labelDegreeBottom = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxDrivePosDec
            // 
            this.textBoxDrivePosDec.Location = new System.Drawing.Point(360, 52);
            this.textBoxDrivePosDec.MaxLength = 5;
            this.textBoxDrivePosDec.Name = "textBoxDrivePosDec";
            this.textBoxDrivePosDec.Size = new System.Drawing.Size(70, 22);
            this.textBoxDrivePosDec.TabIndex = 57;
            this.textBoxDrivePosDec.Text = "32767";
            this.textBoxDrivePosDec.TextChanged += new System.EventHandler(this.TextBoxDrivePosDec_TextChanged);
            // 
            // buttonDrivePos
            // 
            this.buttonDrivePos.Location = new System.Drawing.Point(360, 10);
            this.buttonDrivePos.Name = "buttonDrivePos";
            this.buttonDrivePos.Size = new System.Drawing.Size(100, 36);
            this.buttonDrivePos.TabIndex = 56;
            this.buttonDrivePos.Text = "Drive Pos";
            this.buttonDrivePos.UseVisualStyleBackColor = true;
            this.buttonDrivePos.Click += new System.EventHandler(this.ButtonDrivePos_Click);
            // 
            // textBoxReadPosDec
            // 
            this.textBoxReadPosDec.Location = new System.Drawing.Point(254, 52);
            this.textBoxReadPosDec.MaxLength = 5;
            this.textBoxReadPosDec.Name = "textBoxReadPosDec";
            this.textBoxReadPosDec.ReadOnly = true;
            this.textBoxReadPosDec.Size = new System.Drawing.Size(70, 22);
            this.textBoxReadPosDec.TabIndex = 55;
            // 
            // buttonPosRead
            // 
            this.buttonPosRead.Location = new System.Drawing.Point(254, 10);
            this.buttonPosRead.Name = "buttonPosRead";
            this.buttonPosRead.Size = new System.Drawing.Size(100, 36);
            this.buttonPosRead.TabIndex = 54;
            this.buttonPosRead.Text = "Read Pos";
            this.buttonPosRead.UseVisualStyleBackColor = true;
            this.buttonPosRead.Click += new System.EventHandler(this.ButtonReadPos_Click);
            // 
            // textBoxWritePos2Dec
            // 
            this.textBoxWritePos2Dec.Location = new System.Drawing.Point(723, 166);
            this.textBoxWritePos2Dec.MaxLength = 5;
            this.textBoxWritePos2Dec.Name = "textBoxWritePos2Dec";
            this.textBoxWritePos2Dec.Size = new System.Drawing.Size(70, 22);
            this.textBoxWritePos2Dec.TabIndex = 53;
            this.textBoxWritePos2Dec.Text = "32767";
            this.textBoxWritePos2Dec.TextChanged += new System.EventHandler(this.TextBoxWritePos2Dec_TextChanged);
            // 
            // buttonWritePos2
            // 
            this.buttonWritePos2.Location = new System.Drawing.Point(723, 124);
            this.buttonWritePos2.Name = "buttonWritePos2";
            this.buttonWritePos2.Size = new System.Drawing.Size(100, 36);
            this.buttonWritePos2.TabIndex = 52;
            this.buttonWritePos2.Text = "Write Pos2";
            this.buttonWritePos2.UseVisualStyleBackColor = true;
            this.buttonWritePos2.Click += new System.EventHandler(this.ButtonWritePos2_Click);
            // 
            // textBoxReadPos2Dec
            // 
            this.textBoxReadPos2Dec.Location = new System.Drawing.Point(617, 166);
            this.textBoxReadPos2Dec.MaxLength = 5;
            this.textBoxReadPos2Dec.Name = "textBoxReadPos2Dec";
            this.textBoxReadPos2Dec.ReadOnly = true;
            this.textBoxReadPos2Dec.Size = new System.Drawing.Size(70, 22);
            this.textBoxReadPos2Dec.TabIndex = 51;
            // 
            // buttonReadPos2
            // 
            this.buttonReadPos2.Location = new System.Drawing.Point(617, 124);
            this.buttonReadPos2.Name = "buttonReadPos2";
            this.buttonReadPos2.Size = new System.Drawing.Size(100, 36);
            this.buttonReadPos2.TabIndex = 50;
            this.buttonReadPos2.Text = "Read Pos2";
            this.buttonReadPos2.UseVisualStyleBackColor = true;
            this.buttonReadPos2.Click += new System.EventHandler(this.ButtonReadPos2_Click);
            // 
            // buttonDrivePos2
            // 
            this.buttonDrivePos2.Location = new System.Drawing.Point(511, 124);
            this.buttonDrivePos2.Name = "buttonDrivePos2";
            this.buttonDrivePos2.Size = new System.Drawing.Size(100, 36);
            this.buttonDrivePos2.TabIndex = 49;
            this.buttonDrivePos2.Text = "Drive Pos2";
            this.buttonDrivePos2.UseVisualStyleBackColor = true;
            this.buttonDrivePos2.Click += new System.EventHandler(this.ButtonDrivePos2_Click);
            // 
            // textBoxWritePos1Dec
            // 
            this.textBoxWritePos1Dec.Location = new System.Drawing.Point(723, 52);
            this.textBoxWritePos1Dec.MaxLength = 5;
            this.textBoxWritePos1Dec.Name = "textBoxWritePos1Dec";
            this.textBoxWritePos1Dec.Size = new System.Drawing.Size(70, 22);
            this.textBoxWritePos1Dec.TabIndex = 48;
            this.textBoxWritePos1Dec.Text = "32767";
            this.textBoxWritePos1Dec.TextChanged += new System.EventHandler(this.TextBoxWritePos1Dec_TextChanged);
            // 
            // buttonWritePos1
            // 
            this.buttonWritePos1.Location = new System.Drawing.Point(723, 10);
            this.buttonWritePos1.Name = "buttonWritePos1";
            this.buttonWritePos1.Size = new System.Drawing.Size(100, 36);
            this.buttonWritePos1.TabIndex = 47;
            this.buttonWritePos1.Text = "Write Pos1";
            this.buttonWritePos1.UseVisualStyleBackColor = true;
            this.buttonWritePos1.Click += new System.EventHandler(this.ButtonWritePos1_Click);
            // 
            // textBoxReadPos1Dec
            // 
            this.textBoxReadPos1Dec.Location = new System.Drawing.Point(617, 52);
            this.textBoxReadPos1Dec.MaxLength = 5;
            this.textBoxReadPos1Dec.Name = "textBoxReadPos1Dec";
            this.textBoxReadPos1Dec.ReadOnly = true;
            this.textBoxReadPos1Dec.Size = new System.Drawing.Size(70, 22);
            this.textBoxReadPos1Dec.TabIndex = 46;
            // 
            // buttonReadPos1
            // 
            this.buttonReadPos1.Location = new System.Drawing.Point(617, 10);
            this.buttonReadPos1.Name = "buttonReadPos1";
            this.buttonReadPos1.Size = new System.Drawing.Size(100, 36);
            this.buttonReadPos1.TabIndex = 45;
            this.buttonReadPos1.Text = "Read Pos1";
            this.buttonReadPos1.UseVisualStyleBackColor = true;
            this.buttonReadPos1.Click += new System.EventHandler(this.ButtonReadPos1_Click);
            // 
            // buttonDrivePos1
            // 
            this.buttonDrivePos1.Location = new System.Drawing.Point(511, 10);
            this.buttonDrivePos1.Name = "buttonDrivePos1";
            this.buttonDrivePos1.Size = new System.Drawing.Size(100, 36);
            this.buttonDrivePos1.TabIndex = 44;
            this.buttonDrivePos1.Text = "Drive Pos1";
            this.buttonDrivePos1.UseVisualStyleBackColor = true;
            this.buttonDrivePos1.Click += new System.EventHandler(this.ButtonDrivePos1_Click);
            // 
            // buttonDownStep
            // 
            this.buttonDownStep.Location = new System.Drawing.Point(15, 124);
            this.buttonDownStep.Name = "buttonDownStep";
            this.buttonDownStep.Size = new System.Drawing.Size(90, 36);
            this.buttonDownStep.TabIndex = 43;
            this.buttonDownStep.Text = "Down Step";
            this.buttonDownStep.UseVisualStyleBackColor = true;
            this.buttonDownStep.Click += new System.EventHandler(this.ButtonDownStep_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(111, 124);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(90, 36);
            this.buttonDown.TabIndex = 42;
            this.buttonDown.Text = "Down";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.ButtonDown_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(15, 82);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(186, 36);
            this.buttonStop.TabIndex = 41;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.ButtonStop_Click);
            // 
            // buttonUpStep
            // 
            this.buttonUpStep.Location = new System.Drawing.Point(15, 10);
            this.buttonUpStep.Name = "buttonUpStep";
            this.buttonUpStep.Size = new System.Drawing.Size(90, 36);
            this.buttonUpStep.TabIndex = 40;
            this.buttonUpStep.Text = "Up Step";
            this.buttonUpStep.UseVisualStyleBackColor = true;
            this.buttonUpStep.Click += new System.EventHandler(this.ButtonUpStep_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(111, 10);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(90, 36);
            this.buttonUp.TabIndex = 39;
            this.buttonUp.Text = "Up";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.ButtonUp_Click);
            // 
            // comboBoxUpStepDegree
            // 
            this.comboBoxUpStepDegree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUpStepDegree.FormattingEnabled = true;
            this.comboBoxUpStepDegree.Location = new System.Drawing.Point(15, 52);
            this.comboBoxUpStepDegree.Name = "comboBoxUpStepDegree";
            this.comboBoxUpStepDegree.Size = new System.Drawing.Size(68, 24);
            this.comboBoxUpStepDegree.TabIndex = 58;
            // 
            // comboBoxDownStepDegree
            // 
            this.comboBoxDownStepDegree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDownStepDegree.FormattingEnabled = true;
            this.comboBoxDownStepDegree.Location = new System.Drawing.Point(15, 166);
            this.comboBoxDownStepDegree.Name = "comboBoxDownStepDegree";
            this.comboBoxDownStepDegree.Size = new System.Drawing.Size(68, 24);
            this.comboBoxDownStepDegree.TabIndex = 59;
            // 
            // labelDownStepUnit
            // 
            this.labelDownStepUnit.AutoSize = true;
            this.labelDownStepUnit.Location = new System.Drawing.Point(89, 169);
            this.labelDownStepUnit.Name = "labelDownStepUnit";
            this.labelDownStepUnit.Size = new System.Drawing.Size(55, 17);
            this.labelDownStepUnit.TabIndex = 60;
            this.labelDownStepUnit.Text = "Degree";
            // 
            // labelUpStepUnit
            // 
            this.labelUpStepUnit.AutoSize = true;
            this.labelUpStepUnit.Location = new System.Drawing.Point(89, 55);
            this.labelUpStepUnit.Name = "labelUpStepUnit";
            this.labelUpStepUnit.Size = new System.Drawing.Size(55, 17);
            this.labelUpStepUnit.TabIndex = 61;
            this.labelUpStepUnit.Text = "Degree";
            // 
            // textBoxReadPosPercent
            // 
            this.textBoxReadPosPercent.Location = new System.Drawing.Point(254, 80);
            this.textBoxReadPosPercent.MaxLength = 3;
            this.textBoxReadPosPercent.Name = "textBoxReadPosPercent";
            this.textBoxReadPosPercent.ReadOnly = true;
            this.textBoxReadPosPercent.Size = new System.Drawing.Size(70, 22);
            this.textBoxReadPosPercent.TabIndex = 62;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(330, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 17);
            this.label1.TabIndex = 63;
            this.label1.Text = "%";
            // 
            // textBoxDrivePosPercent
            // 
            this.textBoxDrivePosPercent.Location = new System.Drawing.Point(360, 80);
            this.textBoxDrivePosPercent.MaxLength = 3;
            this.textBoxDrivePosPercent.Name = "textBoxDrivePosPercent";
            this.textBoxDrivePosPercent.Size = new System.Drawing.Size(70, 22);
            this.textBoxDrivePosPercent.TabIndex = 64;
            this.textBoxDrivePosPercent.Text = "50";
            this.textBoxDrivePosPercent.TextChanged += new System.EventHandler(this.TextBoxDrivePosPercent_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(436, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 17);
            this.label2.TabIndex = 65;
            this.label2.Text = "%";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(799, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 17);
            this.label3.TabIndex = 69;
            this.label3.Text = "%";
            // 
            // textBoxWritePos1Percent
            // 
            this.textBoxWritePos1Percent.Location = new System.Drawing.Point(723, 80);
            this.textBoxWritePos1Percent.MaxLength = 3;
            this.textBoxWritePos1Percent.Name = "textBoxWritePos1Percent";
            this.textBoxWritePos1Percent.Size = new System.Drawing.Size(70, 22);
            this.textBoxWritePos1Percent.TabIndex = 68;
            this.textBoxWritePos1Percent.Text = "50";
            this.textBoxWritePos1Percent.TextChanged += new System.EventHandler(this.TextBoxWritePos1Percent_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(693, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 17);
            this.label4.TabIndex = 67;
            this.label4.Text = "%";
            // 
            // textBoxReadPos1Percent
            // 
            this.textBoxReadPos1Percent.Location = new System.Drawing.Point(617, 80);
            this.textBoxReadPos1Percent.MaxLength = 3;
            this.textBoxReadPos1Percent.Name = "textBoxReadPos1Percent";
            this.textBoxReadPos1Percent.ReadOnly = true;
            this.textBoxReadPos1Percent.Size = new System.Drawing.Size(70, 22);
            this.textBoxReadPos1Percent.TabIndex = 66;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(799, 197);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 17);
            this.label5.TabIndex = 73;
            this.label5.Text = "%";
            // 
            // textBoxWritePos2Percent
            // 
            this.textBoxWritePos2Percent.Location = new System.Drawing.Point(723, 194);
            this.textBoxWritePos2Percent.MaxLength = 3;
            this.textBoxWritePos2Percent.Name = "textBoxWritePos2Percent";
            this.textBoxWritePos2Percent.Size = new System.Drawing.Size(70, 22);
            this.textBoxWritePos2Percent.TabIndex = 72;
            this.textBoxWritePos2Percent.Text = "50";
            this.textBoxWritePos2Percent.TextChanged += new System.EventHandler(this.TextBoxWritePos2Percent_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(693, 197);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 17);
            this.label6.TabIndex = 71;
            this.label6.Text = "%";
            // 
            // textBoxReadPos2Percent
            // 
            this.textBoxReadPos2Percent.Location = new System.Drawing.Point(617, 194);
            this.textBoxReadPos2Percent.MaxLength = 3;
            this.textBoxReadPos2Percent.Name = "textBoxReadPos2Percent";
            this.textBoxReadPos2Percent.ReadOnly = true;
            this.textBoxReadPos2Percent.Size = new System.Drawing.Size(70, 22);
            this.textBoxReadPos2Percent.TabIndex = 70;
            // 
            // labelDegreeTop
            // 
            this.labelDegreeTop.AutoSize = true;
            this.labelDegreeTop.Location = new System.Drawing.Point(251, 126);
            this.labelDegreeTop.Name = "labelDegreeTop";
            this.labelDegreeTop.Size = new System.Drawing.Size(78, 17);
            this.labelDegreeTop.TabIndex = 74;
            this.labelDegreeTop.Text = "0 % -> Top\r\n";
            // 
            // labelDegreeBottom
            // 
            this.labelDegreeBottom.AutoSize = true;
            this.labelDegreeBottom.Location = new System.Drawing.Point(250, 144);
            this.labelDegreeBottom.Name = "labelDegreeBottom";
            this.labelDegreeBottom.Size = new System.Drawing.Size(113, 17);
            this.labelDegreeBottom.TabIndex = 75;
            this.labelDegreeBottom.Text = "100 % -> Bottom";
            // 
            // Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDegreeBottom);
            this.Controls.Add(this.labelDegreeTop);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxWritePos2Percent);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxReadPos2Percent);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxWritePos1Percent);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxReadPos1Percent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxDrivePosPercent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxReadPosPercent);
            this.Controls.Add(this.labelUpStepUnit);
            this.Controls.Add(this.labelDownStepUnit);
            this.Controls.Add(this.comboBoxDownStepDegree);
            this.Controls.Add(this.comboBoxUpStepDegree);
            this.Controls.Add(this.textBoxDrivePosDec);
            this.Controls.Add(this.buttonDrivePos);
            this.Controls.Add(this.textBoxReadPosDec);
            this.Controls.Add(this.buttonPosRead);
            this.Controls.Add(this.textBoxWritePos2Dec);
            this.Controls.Add(this.buttonWritePos2);
            this.Controls.Add(this.textBoxReadPos2Dec);
            this.Controls.Add(this.buttonReadPos2);
            this.Controls.Add(this.buttonDrivePos2);
            this.Controls.Add(this.textBoxWritePos1Dec);
            this.Controls.Add(this.buttonWritePos1);
            this.Controls.Add(this.textBoxReadPos1Dec);
            this.Controls.Add(this.buttonReadPos1);
            this.Controls.Add(this.buttonDrivePos1);
            this.Controls.Add(this.buttonDownStep);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonUpStep);
            this.Controls.Add(this.buttonUp);
            this.Name = "Commands";
            this.Size = new System.Drawing.Size(840, 227);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxDrivePosDec;
        private System.Windows.Forms.Button buttonDrivePos;
        private System.Windows.Forms.TextBox textBoxReadPosDec;
        private System.Windows.Forms.Button buttonPosRead;
        private System.Windows.Forms.TextBox textBoxWritePos2Dec;
        private System.Windows.Forms.Button buttonWritePos2;
        private System.Windows.Forms.TextBox textBoxReadPos2Dec;
        private System.Windows.Forms.Button buttonReadPos2;
        private System.Windows.Forms.Button buttonDrivePos2;
        private System.Windows.Forms.TextBox textBoxWritePos1Dec;
        private System.Windows.Forms.Button buttonWritePos1;
        private System.Windows.Forms.TextBox textBoxReadPos1Dec;
        private System.Windows.Forms.Button buttonReadPos1;
        private System.Windows.Forms.Button buttonDrivePos1;
        private System.Windows.Forms.Button buttonDownStep;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonUpStep;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.ComboBox comboBoxUpStepDegree;
        private System.Windows.Forms.ComboBox comboBoxDownStepDegree;
        private System.Windows.Forms.Label labelDownStepUnit;
        private System.Windows.Forms.Label labelUpStepUnit;
        private System.Windows.Forms.TextBox textBoxReadPosPercent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDrivePosPercent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxWritePos1Percent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxReadPos1Percent;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxWritePos2Percent;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxReadPos2Percent;
        private System.Windows.Forms.Label labelDegreeTop;
        private System.Windows.Forms.Label labelDegreeBottom;
    }
}
