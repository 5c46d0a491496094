namespace AldeLio.Controls;

public partial class ControlGearDeviceType02 : global::System.Windows.Forms.UserControl
{
    // Control overrides dispose to clean up the component list.
    [global::System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    // Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    [global::System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlControlGearDT2 = new System.Windows.Forms.TabControl();
            this.tabPageCommands = new System.Windows.Forms.TabPage();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.groupBoxControl = new System.Windows.Forms.GroupBox();
            this.buttonEnableCurrentProtector = new System.Windows.Forms.Button();
            this.buttonDisableCurrentProtector = new System.Windows.Forms.Button();
            this.buttonReferenceSystemPower = new System.Windows.Forms.Button();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.textBoxThermalShutDown = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxCurrentProtectionActive = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxOpenCircuit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxShortCircuit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.progressBarParameters = new System.Windows.Forms.ProgressBar();
            this.buttonWriteParameters = new System.Windows.Forms.Button();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlControlGearDT2.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxControl.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT2
            // 
            this.tabControlControlGearDT2.Controls.Add(this.tabPageCommands);
            this.tabControlControlGearDT2.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT2.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGearDT2.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabControlControlGearDT2.Name = "tabControlControlGearDT2";
            this.tabControlControlGearDT2.SelectedIndex = 0;
            this.tabControlControlGearDT2.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT2.TabIndex = 1;
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
            this.tabPageCommands.Controls.Add(this.groupBoxControl);
            this.tabPageCommands.Controls.Add(this.groupBoxStatus);
            this.tabPageCommands.Location = new System.Drawing.Point(4, 33);
            this.tabPageCommands.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageCommands.Name = "tabPageCommands";
            this.tabPageCommands.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageCommands.Size = new System.Drawing.Size(1187, 817);
            this.tabPageCommands.TabIndex = 0;
            this.tabPageCommands.Text = "Commands";
            this.tabPageCommands.UseVisualStyleBackColor = true;
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(1080, 14);
            this.textBoxVersion.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxVersion.MaxLength = 10;
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(87, 29);
            this.textBoxVersion.TabIndex = 39;
            this.textBoxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(995, 18);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(85, 25);
            this.labelVersion.TabIndex = 35;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(598, 25);
            this.labelDeviceType.TabIndex = 32;
            this.labelDeviceType.Text = "Device for discharge lamps (Device Type 2 / IEC 62386-203)";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(913, 743);
            this.buttonRead.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(257, 55);
            this.buttonRead.TabIndex = 22;
            this.buttonRead.Text = "Read values";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Visible = false;
            // 
            // groupBoxControl
            // 
            this.groupBoxControl.Controls.Add(this.buttonEnableCurrentProtector);
            this.groupBoxControl.Controls.Add(this.buttonDisableCurrentProtector);
            this.groupBoxControl.Controls.Add(this.buttonReferenceSystemPower);
            this.groupBoxControl.Location = new System.Drawing.Point(11, 218);
            this.groupBoxControl.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxControl.Size = new System.Drawing.Size(1159, 205);
            this.groupBoxControl.TabIndex = 7;
            this.groupBoxControl.TabStop = false;
            this.groupBoxControl.Text = "Control";
            // 
            // buttonEnableCurrentProtector
            // 
            this.buttonEnableCurrentProtector.Location = new System.Drawing.Point(692, 35);
            this.buttonEnableCurrentProtector.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonEnableCurrentProtector.Name = "buttonEnableCurrentProtector";
            this.buttonEnableCurrentProtector.Size = new System.Drawing.Size(359, 70);
            this.buttonEnableCurrentProtector.TabIndex = 21;
            this.buttonEnableCurrentProtector.Text = "Enable Current Protector";
            this.buttonEnableCurrentProtector.UseVisualStyleBackColor = true;
            this.buttonEnableCurrentProtector.Visible = false;
            // 
            // buttonDisableCurrentProtector
            // 
            this.buttonDisableCurrentProtector.Location = new System.Drawing.Point(692, 110);
            this.buttonDisableCurrentProtector.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonDisableCurrentProtector.Name = "buttonDisableCurrentProtector";
            this.buttonDisableCurrentProtector.Size = new System.Drawing.Size(359, 70);
            this.buttonDisableCurrentProtector.TabIndex = 20;
            this.buttonDisableCurrentProtector.Text = "Disable Current Protector";
            this.buttonDisableCurrentProtector.UseVisualStyleBackColor = true;
            this.buttonDisableCurrentProtector.Visible = false;
            // 
            // buttonReferenceSystemPower
            // 
            this.buttonReferenceSystemPower.Location = new System.Drawing.Point(199, 35);
            this.buttonReferenceSystemPower.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReferenceSystemPower.Name = "buttonReferenceSystemPower";
            this.buttonReferenceSystemPower.Size = new System.Drawing.Size(359, 70);
            this.buttonReferenceSystemPower.TabIndex = 19;
            this.buttonReferenceSystemPower.Text = "Reference System Power";
            this.buttonReferenceSystemPower.UseVisualStyleBackColor = true;
            this.buttonReferenceSystemPower.Visible = false;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxThermalShutDown);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.textBoxCurrentProtectionActive);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.textBoxOpenCircuit);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.textBoxShortCircuit);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Location = new System.Drawing.Point(11, 55);
            this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Size = new System.Drawing.Size(1159, 151);
            this.groupBoxStatus.TabIndex = 6;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // textBoxThermalShutDown
            // 
            this.textBoxThermalShutDown.Location = new System.Drawing.Point(990, 89);
            this.textBoxThermalShutDown.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxThermalShutDown.Name = "textBoxThermalShutDown";
            this.textBoxThermalShutDown.ReadOnly = true;
            this.textBoxThermalShutDown.Size = new System.Drawing.Size(115, 29);
            this.textBoxThermalShutDown.TabIndex = 36;
            this.textBoxThermalShutDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxThermalShutDown.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(623, 95);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(191, 25);
            this.label3.TabIndex = 35;
            this.label3.Text = "Thermal Shut Down:";
            this.label3.Visible = false;
            // 
            // textBoxCurrentProtectionActive
            // 
            this.textBoxCurrentProtectionActive.Location = new System.Drawing.Point(990, 41);
            this.textBoxCurrentProtectionActive.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxCurrentProtectionActive.Name = "textBoxCurrentProtectionActive";
            this.textBoxCurrentProtectionActive.ReadOnly = true;
            this.textBoxCurrentProtectionActive.Size = new System.Drawing.Size(115, 29);
            this.textBoxCurrentProtectionActive.TabIndex = 34;
            this.textBoxCurrentProtectionActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCurrentProtectionActive.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 47);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(234, 25);
            this.label4.TabIndex = 33;
            this.label4.Text = "Current Protection Active:";
            this.label4.Visible = false;
            // 
            // textBoxOpenCircuit
            // 
            this.textBoxOpenCircuit.Location = new System.Drawing.Point(403, 89);
            this.textBoxOpenCircuit.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxOpenCircuit.Name = "textBoxOpenCircuit";
            this.textBoxOpenCircuit.ReadOnly = true;
            this.textBoxOpenCircuit.Size = new System.Drawing.Size(115, 29);
            this.textBoxOpenCircuit.TabIndex = 32;
            this.textBoxOpenCircuit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxOpenCircuit.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 95);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 25);
            this.label2.TabIndex = 31;
            this.label2.Text = "Open Circuit:";
            this.label2.Visible = false;
            // 
            // textBoxShortCircuit
            // 
            this.textBoxShortCircuit.Location = new System.Drawing.Point(403, 41);
            this.textBoxShortCircuit.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxShortCircuit.Name = "textBoxShortCircuit";
            this.textBoxShortCircuit.ReadOnly = true;
            this.textBoxShortCircuit.Size = new System.Drawing.Size(115, 29);
            this.textBoxShortCircuit.TabIndex = 30;
            this.textBoxShortCircuit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxShortCircuit.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 47);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 25);
            this.label1.TabIndex = 29;
            this.label1.Text = "Short Circuit:";
            this.label1.Visible = false;
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.progressBarParameters);
            this.tabPageParameters.Controls.Add(this.buttonWriteParameters);
            this.tabPageParameters.Controls.Add(this.buttonReadParameters);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 33);
            this.tabPageParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageParameters.Size = new System.Drawing.Size(1187, 817);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.Text = "Parameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // progressBarParameters
            // 
            this.progressBarParameters.Location = new System.Drawing.Point(11, 767);
            this.progressBarParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarParameters.Name = "progressBarParameters";
            this.progressBarParameters.Size = new System.Drawing.Size(633, 31);
            this.progressBarParameters.TabIndex = 28;
            this.progressBarParameters.Visible = false;
            // 
            // buttonWriteParameters
            // 
            this.buttonWriteParameters.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWriteParameters.Name = "buttonWriteParameters";
            this.buttonWriteParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonWriteParameters.TabIndex = 27;
            this.buttonWriteParameters.Text = "Write parameters";
            this.buttonWriteParameters.UseVisualStyleBackColor = true;
            this.buttonWriteParameters.Visible = false;
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.Location = new System.Drawing.Point(914, 730);
            this.buttonReadParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonReadParameters.TabIndex = 26;
            this.buttonReadParameters.Text = "Read parameters";
            this.buttonReadParameters.UseVisualStyleBackColor = true;
            this.buttonReadParameters.Visible = false;
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewParameters.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColName,
            this.ColValue,
            this.ColInfo});
            this.dataGridViewParameters.Location = new System.Drawing.Point(11, 11);
            this.dataGridViewParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.RowHeadersWidth = 51;
            this.dataGridViewParameters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewParameters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewParameters.ShowCellErrors = false;
            this.dataGridViewParameters.ShowRowErrors = false;
            this.dataGridViewParameters.Size = new System.Drawing.Size(1159, 709);
            this.dataGridViewParameters.TabIndex = 25;
            this.dataGridViewParameters.Visible = false;
            // 
            // ColName
            // 
            this.ColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColName.FillWeight = 50F;
            this.ColName.HeaderText = "Name";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            this.ColValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValue.FillWeight = 20F;
            this.ColValue.HeaderText = "Value";
            this.ColValue.MaxInputLength = 3;
            this.ColValue.MinimumWidth = 6;
            this.ColValue.Name = "ColValue";
            this.ColValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColInfo
            // 
            this.ColInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInfo.FillWeight = 30F;
            this.ColInfo.HeaderText = "Info";
            this.ColInfo.MinimumWidth = 6;
            this.ColInfo.Name = "ColInfo";
            this.ColInfo.ReadOnly = true;
            this.ColInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ControlGearDeviceType02
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT2);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ControlGearDeviceType02";
            this.Size = new System.Drawing.Size(1200, 854);
            this.tabControlControlGearDT2.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxControl.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tabPageParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.ResumeLayout(false);

    }

    private global::System.Windows.Forms.TabControl tabControlControlGearDT2;
    private global::System.Windows.Forms.TabPage tabPageCommands;
    private global::System.Windows.Forms.Label labelDeviceType;
    private global::System.Windows.Forms.Button buttonRead;
    private global::System.Windows.Forms.GroupBox groupBoxControl;
    private global::System.Windows.Forms.Button buttonEnableCurrentProtector;
    private global::System.Windows.Forms.Button buttonDisableCurrentProtector;
    private global::System.Windows.Forms.Button buttonReferenceSystemPower;
    private global::System.Windows.Forms.GroupBox groupBoxStatus;
    private global::System.Windows.Forms.TextBox textBoxThermalShutDown;
    private global::System.Windows.Forms.Label label3;
    private global::System.Windows.Forms.TextBox textBoxCurrentProtectionActive;
    private global::System.Windows.Forms.Label label4;
    private global::System.Windows.Forms.TextBox textBoxOpenCircuit;
    private global::System.Windows.Forms.Label label2;
    private global::System.Windows.Forms.TextBox textBoxShortCircuit;
    private global::System.Windows.Forms.Label label1;
    private global::System.Windows.Forms.TabPage tabPageParameters;
    private global::System.Windows.Forms.ProgressBar progressBarParameters;
    private global::System.Windows.Forms.Button buttonWriteParameters;
    private global::System.Windows.Forms.Button buttonReadParameters;
    private global::System.Windows.Forms.DataGridView dataGridViewParameters;
    private global::System.Windows.Forms.Label labelVersion;
    private global::System.Windows.Forms.TextBox textBoxVersion;
    private global::System.Windows.Forms.DataGridViewTextBoxColumn ColName;
    private global::System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
    private global::System.Windows.Forms.DataGridViewTextBoxColumn ColInfo;
}
