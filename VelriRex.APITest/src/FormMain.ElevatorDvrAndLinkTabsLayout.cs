/*
 * Builds the elevator, facility code, DVR, gateway, wireless lock and link tab pages by adding
 * controls and setting their layout and fixed choice lists.
 */
namespace VelriRex.APITest
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every control field must already be constructed, because this only sets properties on
		/// them and any null field throws here.
		/// </summary>
		private void InitializeComponentPart8()
		{
			this.tpElevatorFacilityConfig.Controls.Add(this.lblPrevElevatorFacilityName);
			this.tpElevatorFacilityConfig.Controls.Add(this.cboPrevElevatorFacilities);					
			this.tpElevatorFacilityConfig.Controls.Add(this.lblElevatorFacilityNameOperation);
			this.tpElevatorFacilityConfig.Controls.Add(this.cboElevatorFacilityNameOperation);
			this.tpElevatorFacilityConfig.Controls.Add(this.txtElevatorFacilityName);
			this.tpElevatorFacilityConfig.Controls.Add(this.lblElevatorFacilityName);
			this.tpElevatorFacilityConfig.Location = new System.Drawing.Point(4, 22);
			this.tpElevatorFacilityConfig.Name = "tpElevatorFacilityConfig";
			this.tpElevatorFacilityConfig.Size = new System.Drawing.Size(735, 362);
			this.tpElevatorFacilityConfig.TabIndex = 61;
			this.tpElevatorFacilityConfig.Text = "Elevator Facility Config";
			this.tpElevatorFacilityConfig.UseVisualStyleBackColor = true;
			// 
			// lblPrevElevatorFacilityName
			// 
			this.lblPrevElevatorFacilityName.AutoSize = true;
			this.lblPrevElevatorFacilityName.Location = new System.Drawing.Point(51, 57);
			this.lblPrevElevatorFacilityName.Name = "lblPrevElevatorFacilityName";
			this.lblPrevElevatorFacilityName.Size = new System.Drawing.Size(140, 13);
			this.lblPrevElevatorFacilityName.TabIndex = 229;
			this.lblPrevElevatorFacilityName.Text = "Prev Elevator Facility Name:";
			// 
			// cboPrevElevatorFacilities
			// 
			this.cboPrevElevatorFacilities.FormattingEnabled = true;
			this.cboPrevElevatorFacilities.Location = new System.Drawing.Point(197, 54);
			this.cboPrevElevatorFacilities.Name = "cboPrevElevatorFacilities";
			this.cboPrevElevatorFacilities.Size = new System.Drawing.Size(305, 21);
			this.cboPrevElevatorFacilities.TabIndex = 228;
			// 
			// lblElevatorFacilityNameOperation
			// 
			this.lblElevatorFacilityNameOperation.AutoSize = true;
			this.lblElevatorFacilityNameOperation.Location = new System.Drawing.Point(51, 125);
			this.lblElevatorFacilityNameOperation.Name = "lblElevatorFacilityNameOperation";
			this.lblElevatorFacilityNameOperation.Size = new System.Drawing.Size(56, 13);
			this.lblElevatorFacilityNameOperation.TabIndex = 227;
			this.lblElevatorFacilityNameOperation.Text = "Operation:";
			// 
			// cboElevatorFacilityNameOperation
			// 
			this.cboElevatorFacilityNameOperation.FormattingEnabled = true;
			this.cboElevatorFacilityNameOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
			this.cboElevatorFacilityNameOperation.Location = new System.Drawing.Point(197, 122);
			this.cboElevatorFacilityNameOperation.Name = "cboElevatorFacilityNameOperation";
			this.cboElevatorFacilityNameOperation.Size = new System.Drawing.Size(305, 21);
			this.cboElevatorFacilityNameOperation.TabIndex = 226;
			// 
			// txtElevatorFacilityName
			// 
			this.txtElevatorFacilityName.Location = new System.Drawing.Point(197, 81);
			this.txtElevatorFacilityName.Name = "txtElevatorFacilityName";
			this.txtElevatorFacilityName.Size = new System.Drawing.Size(305, 20);
			this.txtElevatorFacilityName.TabIndex = 225;
			// 
			// lblElevatorFacilityName
			// 
			this.lblElevatorFacilityName.AutoSize = true;
			this.lblElevatorFacilityName.Location = new System.Drawing.Point(51, 84);
			this.lblElevatorFacilityName.Name = "lblElevatorFacilityName";
			this.lblElevatorFacilityName.Size = new System.Drawing.Size(115, 13);
			this.lblElevatorFacilityName.TabIndex = 224;
			this.lblElevatorFacilityName.Text = "Elevator Facility Name:";
			// 
			// tpElevatorServerConfig
			// 
			this.tpElevatorServerConfig.Controls.Add(this.lblElevWorkstations);
			this.tpElevatorServerConfig.Controls.Add(this.cboEvelServerWorkstations);
			this.tpElevatorServerConfig.Controls.Add(this.lblElevServerFacs);
			this.tpElevatorServerConfig.Controls.Add(this.cboElevServerFacilities);
			this.tpElevatorServerConfig.Controls.Add(this.lblElevatorType);
			this.tpElevatorServerConfig.Controls.Add(this.cboElevatorType);
			this.tpElevatorServerConfig.Controls.Add(this.txtElevatorIPAddress);
			this.tpElevatorServerConfig.Controls.Add(this.lblElevatorIPAddress);
			this.tpElevatorServerConfig.Controls.Add(this.lblPrevElevServers);
			this.tpElevatorServerConfig.Controls.Add(this.cboPrevElevatorServers);
			this.tpElevatorServerConfig.Controls.Add(this.lblElevatorServerOperation);
			this.tpElevatorServerConfig.Controls.Add(this.cboElevatorServerOperation);
			this.tpElevatorServerConfig.Controls.Add(this.txtElevatorServerName);
			this.tpElevatorServerConfig.Controls.Add(this.lblElevatorServerName);
			this.tpElevatorServerConfig.Location = new System.Drawing.Point(4, 22);
			this.tpElevatorServerConfig.Name = "tpElevatorServerConfig";
			this.tpElevatorServerConfig.Size = new System.Drawing.Size(735, 362);
			this.tpElevatorServerConfig.TabIndex = 62;
			this.tpElevatorServerConfig.Text = "Elevator Server Config";
			this.tpElevatorServerConfig.UseVisualStyleBackColor = true;
			// 
			// lblElevWorkstations
			// 
			this.lblElevWorkstations.AutoSize = true;
			this.lblElevWorkstations.Location = new System.Drawing.Point(53, 190);
			this.lblElevWorkstations.Name = "lblElevWorkstations";
			this.lblElevWorkstations.Size = new System.Drawing.Size(101, 13);
			this.lblElevWorkstations.TabIndex = 243;
			this.lblElevWorkstations.Text = "Workstation Name :";
			// 
			// cboEvelServerWorkstations
			// 
			this.cboEvelServerWorkstations.FormattingEnabled = true;
			this.cboEvelServerWorkstations.Location = new System.Drawing.Point(199, 187);
			this.cboEvelServerWorkstations.Name = "cboEvelServerWorkstations";
			this.cboEvelServerWorkstations.Size = new System.Drawing.Size(305, 21);
			this.cboEvelServerWorkstations.TabIndex = 242;
			// 
			// lblElevServerFacs
			// 
			this.lblElevServerFacs.AutoSize = true;
			this.lblElevServerFacs.Location = new System.Drawing.Point(53, 163);
			this.lblElevServerFacs.Name = "lblElevServerFacs";
			this.lblElevServerFacs.Size = new System.Drawing.Size(95, 13);
			this.lblElevServerFacs.TabIndex = 241;
			this.lblElevServerFacs.Text = "Elevator Facilities :";
			// 
			// cboElevServerFacilities
			// 
			this.cboElevServerFacilities.FormattingEnabled = true;
			this.cboElevServerFacilities.Location = new System.Drawing.Point(199, 160);
			this.cboElevServerFacilities.Name = "cboElevServerFacilities";
			this.cboElevServerFacilities.Size = new System.Drawing.Size(305, 21);
			this.cboElevServerFacilities.TabIndex = 240;
			// 
			// lblElevatorType
			// 
			this.lblElevatorType.AutoSize = true;
			this.lblElevatorType.Location = new System.Drawing.Point(53, 136);
			this.lblElevatorType.Name = "lblElevatorType";
			this.lblElevatorType.Size = new System.Drawing.Size(76, 13);
			this.lblElevatorType.TabIndex = 239;
			this.lblElevatorType.Text = "Elevator Type:";
			// 
			// cboElevatorType
			// 
			this.cboElevatorType.FormattingEnabled = true;
			this.cboElevatorType.Items.AddRange(new object[] {
            "None",
            "OTIS"});
			this.cboElevatorType.Location = new System.Drawing.Point(199, 133);
			this.cboElevatorType.Name = "cboElevatorType";
			this.cboElevatorType.Size = new System.Drawing.Size(305, 21);
			this.cboElevatorType.TabIndex = 238;
			// 
			// txtElevatorIPAddress
			// 
			this.txtElevatorIPAddress.Location = new System.Drawing.Point(199, 107);
			this.txtElevatorIPAddress.Name = "txtElevatorIPAddress";
			this.txtElevatorIPAddress.Size = new System.Drawing.Size(305, 20);
			this.txtElevatorIPAddress.TabIndex = 237;
			// 
			// lblElevatorIPAddress
			// 
			this.lblElevatorIPAddress.AutoSize = true;
			this.lblElevatorIPAddress.Location = new System.Drawing.Point(53, 110);
			this.lblElevatorIPAddress.Name = "lblElevatorIPAddress";
			this.lblElevatorIPAddress.Size = new System.Drawing.Size(100, 13);
			this.lblElevatorIPAddress.TabIndex = 236;
			this.lblElevatorIPAddress.Text = "Elevator IPAddress:";
			// 
			// lblPrevElevServers
			// 
			this.lblPrevElevServers.AutoSize = true;
			this.lblPrevElevServers.Location = new System.Drawing.Point(53, 57);
			this.lblPrevElevServers.Name = "lblPrevElevServers";
			this.lblPrevElevServers.Size = new System.Drawing.Size(113, 13);
			this.lblPrevElevServers.TabIndex = 235;
			this.lblPrevElevServers.Text = "Prev Elevator Servers:";
			// 
			// cboPrevElevatorServers
			// 
			this.cboPrevElevatorServers.FormattingEnabled = true;
			this.cboPrevElevatorServers.Location = new System.Drawing.Point(199, 54);
			this.cboPrevElevatorServers.Name = "cboPrevElevatorServers";
			this.cboPrevElevatorServers.Size = new System.Drawing.Size(305, 21);
			this.cboPrevElevatorServers.TabIndex = 234;
			// 
			// lblElevatorServerOperation
			// 
			this.lblElevatorServerOperation.AutoSize = true;
			this.lblElevatorServerOperation.Location = new System.Drawing.Point(53, 246);
			this.lblElevatorServerOperation.Name = "lblElevatorServerOperation";
			this.lblElevatorServerOperation.Size = new System.Drawing.Size(56, 13);
			this.lblElevatorServerOperation.TabIndex = 233;
			this.lblElevatorServerOperation.Text = "Operation:";
			// 
			// cboElevatorServerOperation
			// 
			this.cboElevatorServerOperation.FormattingEnabled = true;
			this.cboElevatorServerOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
			this.cboElevatorServerOperation.Location = new System.Drawing.Point(199, 243);
			this.cboElevatorServerOperation.Name = "cboElevatorServerOperation";
			this.cboElevatorServerOperation.Size = new System.Drawing.Size(305, 21);
			this.cboElevatorServerOperation.TabIndex = 232;
			// 
			// txtElevatorServerName
			// 
			this.txtElevatorServerName.Location = new System.Drawing.Point(199, 81);
			this.txtElevatorServerName.Name = "txtElevatorServerName";
			this.txtElevatorServerName.Size = new System.Drawing.Size(305, 20);
			this.txtElevatorServerName.TabIndex = 231;
			// 
			// lblElevatorServerName
			// 
			this.lblElevatorServerName.AutoSize = true;
			this.lblElevatorServerName.Location = new System.Drawing.Point(53, 84);
			this.lblElevatorServerName.Name = "lblElevatorServerName";
			this.lblElevatorServerName.Size = new System.Drawing.Size(114, 13);
			this.lblElevatorServerName.TabIndex = 230;
			this.lblElevatorServerName.Text = "Elevator Server Name:";
			// 
			// tpElevatorFloorConfig
			// 
			this.tpElevatorFloorConfig.Controls.Add(this.lblElevatorFloorFacilities);
			this.tpElevatorFloorConfig.Controls.Add(this.cboElevatorFloorFacilities);
			this.tpElevatorFloorConfig.Controls.Add(this.numElevatorFloorNo);
			this.tpElevatorFloorConfig.Controls.Add(this.lblElevatorFloorNo);
			this.tpElevatorFloorConfig.Controls.Add(this.lblPrevElevFloors);
			this.tpElevatorFloorConfig.Controls.Add(this.cboPrevElevatorFloors);
			this.tpElevatorFloorConfig.Controls.Add(this.lblElevFloorOperation);
			this.tpElevatorFloorConfig.Controls.Add(this.cboElevatorFloorOperation);
			this.tpElevatorFloorConfig.Controls.Add(this.txtElevatorFloorName);
			this.tpElevatorFloorConfig.Controls.Add(this.lblElevFloorName);
			this.tpElevatorFloorConfig.Location = new System.Drawing.Point(4, 22);
			this.tpElevatorFloorConfig.Name = "tpElevatorFloorConfig";
			this.tpElevatorFloorConfig.Size = new System.Drawing.Size(735, 362);
			this.tpElevatorFloorConfig.TabIndex = 63;
			this.tpElevatorFloorConfig.Text = "Elevator Floor Config";
			this.tpElevatorFloorConfig.UseVisualStyleBackColor = true;
			// 
			// lblElevatorFloorFacilities
			// 
			this.lblElevatorFloorFacilities.AutoSize = true;
			this.lblElevatorFloorFacilities.Location = new System.Drawing.Point(73, 129);
			this.lblElevatorFloorFacilities.Name = "lblElevatorFloorFacilities";
			this.lblElevatorFloorFacilities.Size = new System.Drawing.Size(92, 13);
			this.lblElevatorFloorFacilities.TabIndex = 239;
			this.lblElevatorFloorFacilities.Text = "Elevator Facilities:";
			// 
			// cboElevatorFloorFacilities
			// 
			this.cboElevatorFloorFacilities.FormattingEnabled = true;
			this.cboElevatorFloorFacilities.Location = new System.Drawing.Point(219, 126);
			this.cboElevatorFloorFacilities.Name = "cboElevatorFloorFacilities";
			this.cboElevatorFloorFacilities.Size = new System.Drawing.Size(305, 21);
			this.cboElevatorFloorFacilities.TabIndex = 238;
			// 
			// numElevatorFloorNo
			// 
			this.numElevatorFloorNo.Location = new System.Drawing.Point(219, 74);
			this.numElevatorFloorNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numElevatorFloorNo.Name = "numElevatorFloorNo";
			this.numElevatorFloorNo.Size = new System.Drawing.Size(120, 20);
			this.numElevatorFloorNo.TabIndex = 237;
			this.numElevatorFloorNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lblElevatorFloorNo
			// 
			this.lblElevatorFloorNo.AutoSize = true;
			this.lblElevatorFloorNo.Location = new System.Drawing.Point(73, 76);
			this.lblElevatorFloorNo.Name = "lblElevatorFloorNo";
			this.lblElevatorFloorNo.Size = new System.Drawing.Size(50, 13);
			this.lblElevatorFloorNo.TabIndex = 236;
			this.lblElevatorFloorNo.Text = "Floor No:";
			// 
			// lblPrevElevFloors
			// 
			this.lblPrevElevFloors.AutoSize = true;
			this.lblPrevElevFloors.Location = new System.Drawing.Point(73, 50);
			this.lblPrevElevFloors.Name = "lblPrevElevFloors";
			this.lblPrevElevFloors.Size = new System.Drawing.Size(105, 13);
			this.lblPrevElevFloors.TabIndex = 235;
			this.lblPrevElevFloors.Text = "Prev Elevator Floors:";
			// 
			// cboPrevElevatorFloors
			// 
			this.cboPrevElevatorFloors.FormattingEnabled = true;
			this.cboPrevElevatorFloors.Location = new System.Drawing.Point(219, 47);
			this.cboPrevElevatorFloors.Name = "cboPrevElevatorFloors";
			this.cboPrevElevatorFloors.Size = new System.Drawing.Size(305, 21);
			this.cboPrevElevatorFloors.TabIndex = 234;
			// 
			// lblElevFloorOperation
			// 
			this.lblElevFloorOperation.AutoSize = true;
			this.lblElevFloorOperation.Location = new System.Drawing.Point(73, 171);
			this.lblElevFloorOperation.Name = "lblElevFloorOperation";
			this.lblElevFloorOperation.Size = new System.Drawing.Size(56, 13);
			this.lblElevFloorOperation.TabIndex = 233;
			this.lblElevFloorOperation.Text = "Operation:";
			// 
			// cboElevatorFloorOperation
			// 
			this.cboElevatorFloorOperation.FormattingEnabled = true;
			this.cboElevatorFloorOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
			this.cboElevatorFloorOperation.Location = new System.Drawing.Point(219, 168);
			this.cboElevatorFloorOperation.Name = "cboElevatorFloorOperation";
			this.cboElevatorFloorOperation.Size = new System.Drawing.Size(305, 21);
			this.cboElevatorFloorOperation.TabIndex = 232;
			// 
			// txtElevatorFloorName
			// 
			this.txtElevatorFloorName.Location = new System.Drawing.Point(219, 100);
			this.txtElevatorFloorName.Name = "txtElevatorFloorName";
			this.txtElevatorFloorName.Size = new System.Drawing.Size(305, 20);
			this.txtElevatorFloorName.TabIndex = 231;
			// 
			// lblElevFloorName
			// 
			this.lblElevFloorName.AutoSize = true;
			this.lblElevFloorName.Location = new System.Drawing.Point(73, 103);
			this.lblElevFloorName.Name = "lblElevFloorName";
			this.lblElevFloorName.Size = new System.Drawing.Size(64, 13);
			this.lblElevFloorName.TabIndex = 230;
			this.lblElevFloorName.Text = "Floor Name:";
			// 
			// tpFacilityCodeConfig
			// 
			this.tpFacilityCodeConfig.Controls.Add(this.label180);
			this.tpFacilityCodeConfig.Controls.Add(this.label179);
			this.tpFacilityCodeConfig.Controls.Add(this.label178);
			this.tpFacilityCodeConfig.Controls.Add(this.label177);
			this.tpFacilityCodeConfig.Controls.Add(this.label176);
			this.tpFacilityCodeConfig.Controls.Add(this.label175);
			this.tpFacilityCodeConfig.Controls.Add(this.label174);
			this.tpFacilityCodeConfig.Controls.Add(this.label173);
			this.tpFacilityCodeConfig.Controls.Add(this.label172);
			this.tpFacilityCodeConfig.Controls.Add(this.label169);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode10);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode9);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode8);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode7);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode6);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode5);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode4);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode3);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode2);
			this.tpFacilityCodeConfig.Controls.Add(this.lblFacilityCodeOperation);
			this.tpFacilityCodeConfig.Controls.Add(this.cboFacilityCodeOperation);
			this.tpFacilityCodeConfig.Controls.Add(this.numFacilityCode1);
			this.tpFacilityCodeConfig.Controls.Add(this.lblFacilityCodes);
			this.tpFacilityCodeConfig.Controls.Add(this.lblFacilityCodePanels);
			this.tpFacilityCodeConfig.Controls.Add(this.cboFacilityCodePanels);
			this.tpFacilityCodeConfig.Location = new System.Drawing.Point(4, 22);
			this.tpFacilityCodeConfig.Name = "tpFacilityCodeConfig";
			this.tpFacilityCodeConfig.Size = new System.Drawing.Size(735, 362);
			this.tpFacilityCodeConfig.TabIndex = 64;
			this.tpFacilityCodeConfig.Text = "Facility Code Config";
			this.tpFacilityCodeConfig.UseVisualStyleBackColor = true;
			// 
			// label180
			// 
			this.label180.AutoSize = true;
			this.label180.Location = new System.Drawing.Point(281, 194);
			this.label180.Name = "label180";
			this.label180.Size = new System.Drawing.Size(19, 13);
			this.label180.TabIndex = 264;
			this.label180.Text = "10";
			// 
			// label179
			// 
			this.label179.AutoSize = true;
			this.label179.Location = new System.Drawing.Point(165, 193);
			this.label179.Name = "label179";
			this.label179.Size = new System.Drawing.Size(13, 13);
			this.label179.TabIndex = 263;
			this.label179.Text = "9";
			// 
			// label178
			// 
			this.label178.AutoSize = true;
			this.label178.Location = new System.Drawing.Point(281, 168);
			this.label178.Name = "label178";
			this.label178.Size = new System.Drawing.Size(13, 13);
			this.label178.TabIndex = 262;
			this.label178.Text = "8";
			// 
			// label177
			// 
			this.label177.AutoSize = true;
			this.label177.Location = new System.Drawing.Point(165, 167);
			this.label177.Name = "label177";
			this.label177.Size = new System.Drawing.Size(13, 13);
			this.label177.TabIndex = 261;
			this.label177.Text = "7";
			// 
			// label176
			// 
			this.label176.AutoSize = true;
			this.label176.Location = new System.Drawing.Point(281, 142);
			this.label176.Name = "label176";
			this.label176.Size = new System.Drawing.Size(13, 13);
			this.label176.TabIndex = 260;
			this.label176.Text = "6";
			// 
			// label175
			// 
			this.label175.AutoSize = true;
			this.label175.Location = new System.Drawing.Point(165, 142);
			this.label175.Name = "label175";
			this.label175.Size = new System.Drawing.Size(13, 13);
			this.label175.TabIndex = 259;
			this.label175.Text = "5";
			// 
			// label174
			// 
			this.label174.AutoSize = true;
			this.label174.Location = new System.Drawing.Point(281, 117);
			this.label174.Name = "label174";
			this.label174.Size = new System.Drawing.Size(13, 13);
			this.label174.TabIndex = 258;
			this.label174.Text = "4";
			// 
			// label173
			// 
			this.label173.AutoSize = true;
			this.label173.Location = new System.Drawing.Point(165, 115);
			this.label173.Name = "label173";
			this.label173.Size = new System.Drawing.Size(13, 13);
			this.label173.TabIndex = 257;
			this.label173.Text = "3";
			// 
			// label172
			// 
			this.label172.AutoSize = true;
			this.label172.Location = new System.Drawing.Point(281, 90);
			this.label172.Name = "label172";
			this.label172.Size = new System.Drawing.Size(13, 13);
			this.label172.TabIndex = 256;
			this.label172.Text = "2";
			// 
			// label169
			// 
			this.label169.AutoSize = true;
			this.label169.Location = new System.Drawing.Point(165, 90);
			this.label169.Name = "label169";
			this.label169.Size = new System.Drawing.Size(13, 13);
			this.label169.TabIndex = 255;
			this.label169.Text = "1";
			// 
			// numFacilityCode10
			// 
			this.numFacilityCode10.Location = new System.Drawing.Point(300, 192);
			this.numFacilityCode10.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode10.Name = "numFacilityCode10";
			this.numFacilityCode10.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode10.TabIndex = 254;
			// 
			// numFacilityCode9
			// 
			this.numFacilityCode9.Location = new System.Drawing.Point(184, 191);
			this.numFacilityCode9.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode9.Name = "numFacilityCode9";
			this.numFacilityCode9.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode9.TabIndex = 253;
			// 
			// numFacilityCode8
			// 
			this.numFacilityCode8.Location = new System.Drawing.Point(300, 166);
			this.numFacilityCode8.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode8.Name = "numFacilityCode8";
			this.numFacilityCode8.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode8.TabIndex = 252;
			// 
			// numFacilityCode7
			// 
			this.numFacilityCode7.Location = new System.Drawing.Point(184, 165);
			this.numFacilityCode7.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode7.Name = "numFacilityCode7";
			this.numFacilityCode7.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode7.TabIndex = 251;
			// 
			// numFacilityCode6
			// 
			this.numFacilityCode6.Location = new System.Drawing.Point(300, 140);
			this.numFacilityCode6.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode6.Name = "numFacilityCode6";
			this.numFacilityCode6.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode6.TabIndex = 250;
			// 
			// numFacilityCode5
			// 
			this.numFacilityCode5.Location = new System.Drawing.Point(184, 139);
			this.numFacilityCode5.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode5.Name = "numFacilityCode5";
			this.numFacilityCode5.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode5.TabIndex = 249;
			// 
			// numFacilityCode4
			// 
			this.numFacilityCode4.Location = new System.Drawing.Point(300, 114);
			this.numFacilityCode4.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode4.Name = "numFacilityCode4";
			this.numFacilityCode4.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode4.TabIndex = 248;
			// 
			// numFacilityCode3
			// 
			this.numFacilityCode3.Location = new System.Drawing.Point(184, 113);
			this.numFacilityCode3.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode3.Name = "numFacilityCode3";
			this.numFacilityCode3.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode3.TabIndex = 247;
			// 
			// numFacilityCode2
			// 
			this.numFacilityCode2.Location = new System.Drawing.Point(300, 88);
			this.numFacilityCode2.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode2.Name = "numFacilityCode2";
			this.numFacilityCode2.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode2.TabIndex = 246;
			// 
			// lblFacilityCodeOperation
			// 
			this.lblFacilityCodeOperation.AutoSize = true;
			this.lblFacilityCodeOperation.Location = new System.Drawing.Point(62, 241);
			this.lblFacilityCodeOperation.Name = "lblFacilityCodeOperation";
			this.lblFacilityCodeOperation.Size = new System.Drawing.Size(56, 13);
			this.lblFacilityCodeOperation.TabIndex = 245;
			this.lblFacilityCodeOperation.Text = "Operation:";
			// 
			// cboFacilityCodeOperation
			// 
			this.cboFacilityCodeOperation.FormattingEnabled = true;
			this.cboFacilityCodeOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
			this.cboFacilityCodeOperation.Location = new System.Drawing.Point(168, 238);
			this.cboFacilityCodeOperation.Name = "cboFacilityCodeOperation";
			this.cboFacilityCodeOperation.Size = new System.Drawing.Size(305, 21);
			this.cboFacilityCodeOperation.TabIndex = 244;
			// 
			// numFacilityCode1
			// 
			this.numFacilityCode1.Location = new System.Drawing.Point(184, 87);
			this.numFacilityCode1.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numFacilityCode1.Name = "numFacilityCode1";
			this.numFacilityCode1.Size = new System.Drawing.Size(72, 20);
			this.numFacilityCode1.TabIndex = 241;
			// 
			// lblFacilityCodes
			// 
			this.lblFacilityCodes.AutoSize = true;
			this.lblFacilityCodes.Location = new System.Drawing.Point(62, 90);
			this.lblFacilityCodes.Name = "lblFacilityCodes";
			this.lblFacilityCodes.Size = new System.Drawing.Size(40, 13);
			this.lblFacilityCodes.TabIndex = 240;
			this.lblFacilityCodes.Text = "Codes:";
			// 
			// lblFacilityCodePanels
			// 
			this.lblFacilityCodePanels.AutoSize = true;
			this.lblFacilityCodePanels.Location = new System.Drawing.Point(62, 53);
			this.lblFacilityCodePanels.Name = "lblFacilityCodePanels";
			this.lblFacilityCodePanels.Size = new System.Drawing.Size(42, 13);
			this.lblFacilityCodePanels.TabIndex = 239;
			this.lblFacilityCodePanels.Text = "Panels:";
			// 
			// cboFacilityCodePanels
			// 
			this.cboFacilityCodePanels.FormattingEnabled = true;
			this.cboFacilityCodePanels.Location = new System.Drawing.Point(168, 50);
			this.cboFacilityCodePanels.Name = "cboFacilityCodePanels";
			this.cboFacilityCodePanels.Size = new System.Drawing.Size(305, 21);
			this.cboFacilityCodePanels.TabIndex = 238;
			// 
			// tpDVRServerOperation
			// 
			this.tpDVRServerOperation.Controls.Add(this.chkDVRNotification);
			this.tpDVRServerOperation.Controls.Add(this.chkDVREnabled);
			this.tpDVRServerOperation.Controls.Add(this.cboDVROperation);
			this.tpDVRServerOperation.Controls.Add(this.lblDVROperation);
			this.tpDVRServerOperation.Controls.Add(this.txtDVRUserPassword);
			this.tpDVRServerOperation.Controls.Add(this.lblDVRUserPassword);
			this.tpDVRServerOperation.Controls.Add(this.txtDVRUserName);
			this.tpDVRServerOperation.Controls.Add(this.lblDVRUserName);
			this.tpDVRServerOperation.Controls.Add(this.cboDVRServerTimeZone);
			this.tpDVRServerOperation.Controls.Add(this.lblDVRServerTimeZone);
			this.tpDVRServerOperation.Controls.Add(this.txtDVRServerName);
			this.tpDVRServerOperation.Controls.Add(this.lblDVRServerName);
			this.tpDVRServerOperation.Controls.Add(this.txtDVRServerIP);
			this.tpDVRServerOperation.Controls.Add(this.lblDVRServerIP);
			this.tpDVRServerOperation.Controls.Add(this.cboDVRServerType);
			this.tpDVRServerOperation.Controls.Add(this.lblDVRServerType);
			this.tpDVRServerOperation.Location = new System.Drawing.Point(4, 22);
			this.tpDVRServerOperation.Name = "tpDVRServerOperation";
			this.tpDVRServerOperation.Padding = new System.Windows.Forms.Padding(3);
			this.tpDVRServerOperation.Size = new System.Drawing.Size(735, 362);
			this.tpDVRServerOperation.TabIndex = 66;
			this.tpDVRServerOperation.Text = "DVR Server operation";
			this.tpDVRServerOperation.UseVisualStyleBackColor = true;
			// 
			// chkDVRNotification
			// 
			this.chkDVRNotification.AutoSize = true;
			this.chkDVRNotification.Location = new System.Drawing.Point(179, 256);
			this.chkDVRNotification.Name = "chkDVRNotification";
			this.chkDVRNotification.Size = new System.Drawing.Size(121, 17);
			this.chkDVRNotification.TabIndex = 34;
			this.chkDVRNotification.Text = "Enabled Notification";
			this.chkDVRNotification.UseVisualStyleBackColor = true;
			// 
			// chkDVREnabled
			// 
			this.chkDVREnabled.AutoSize = true;
			this.chkDVREnabled.Location = new System.Drawing.Point(344, 62);
			this.chkDVREnabled.Name = "chkDVREnabled";
			this.chkDVREnabled.Size = new System.Drawing.Size(65, 17);
			this.chkDVREnabled.TabIndex = 33;
			this.chkDVREnabled.Text = "Enabled";
			this.chkDVREnabled.UseVisualStyleBackColor = true;
			// 
			// cboDVROperation
			// 
			this.cboDVROperation.FormattingEnabled = true;
			this.cboDVROperation.Items.AddRange(new object[] {
            "Insert DVR Server",
            "Delete DVR Server",
            "Update DVR Server"});
			this.cboDVROperation.Location = new System.Drawing.Point(179, 279);
			this.cboDVROperation.Name = "cboDVROperation";
			this.cboDVROperation.Size = new System.Drawing.Size(253, 21);
			this.cboDVROperation.TabIndex = 32;
			// 
			// lblDVROperation
			// 
			this.lblDVROperation.AutoSize = true;
			this.lblDVROperation.Location = new System.Drawing.Point(48, 282);
			this.lblDVROperation.Name = "lblDVROperation";
			this.lblDVROperation.Size = new System.Drawing.Size(53, 13);
			this.lblDVROperation.TabIndex = 31;
			this.lblDVROperation.Text = "Operation";
			// 
			// txtDVRUserPassword
			// 
			this.txtDVRUserPassword.Location = new System.Drawing.Point(179, 220);
			this.txtDVRUserPassword.Name = "txtDVRUserPassword";
			this.txtDVRUserPassword.Size = new System.Drawing.Size(253, 20);
			this.txtDVRUserPassword.TabIndex = 30;
			// 
			// lblDVRUserPassword
			// 
			this.lblDVRUserPassword.AutoSize = true;
			this.lblDVRUserPassword.Location = new System.Drawing.Point(48, 223);
			this.lblDVRUserPassword.Name = "lblDVRUserPassword";
			this.lblDVRUserPassword.Size = new System.Drawing.Size(53, 13);
			this.lblDVRUserPassword.TabIndex = 29;
			this.lblDVRUserPassword.Text = "Password";
			// 
			// txtDVRUserName
			// 
			this.txtDVRUserName.Location = new System.Drawing.Point(179, 185);
			this.txtDVRUserName.Name = "txtDVRUserName";
			this.txtDVRUserName.Size = new System.Drawing.Size(253, 20);
			this.txtDVRUserName.TabIndex = 28;
			// 
			// lblDVRUserName
			// 
			this.lblDVRUserName.AutoSize = true;
			this.lblDVRUserName.Location = new System.Drawing.Point(48, 188);
			this.lblDVRUserName.Name = "lblDVRUserName";
			this.lblDVRUserName.Size = new System.Drawing.Size(86, 13);
			this.lblDVRUserName.TabIndex = 27;
			this.lblDVRUserName.Text = "DVR User Name";
			// 
			// cboDVRServerTimeZone
			// 
			this.cboDVRServerTimeZone.FormattingEnabled = true;
			this.cboDVRServerTimeZone.Location = new System.Drawing.Point(179, 134);
			this.cboDVRServerTimeZone.Name = "cboDVRServerTimeZone";
			this.cboDVRServerTimeZone.Size = new System.Drawing.Size(253, 21);
			this.cboDVRServerTimeZone.TabIndex = 26;
			// 
			// lblDVRServerTimeZone
			// 
			this.lblDVRServerTimeZone.AutoSize = true;
			this.lblDVRServerTimeZone.Location = new System.Drawing.Point(48, 137);
			this.lblDVRServerTimeZone.Name = "lblDVRServerTimeZone";
			this.lblDVRServerTimeZone.Size = new System.Drawing.Size(118, 13);
			this.lblDVRServerTimeZone.TabIndex = 25;
			this.lblDVRServerTimeZone.Text = "DVR Server Time Zone";
			// 
			// txtDVRServerName
			// 
			this.txtDVRServerName.Location = new System.Drawing.Point(179, 97);
			this.txtDVRServerName.Name = "txtDVRServerName";
			this.txtDVRServerName.Size = new System.Drawing.Size(253, 21);
			this.txtDVRServerName.TabIndex = 24;
			// 
			// lblDVRServerName
			// 
			this.lblDVRServerName.AutoSize = true;
			this.lblDVRServerName.Location = new System.Drawing.Point(48, 100);
			this.lblDVRServerName.Name = "lblDVRServerName";
			this.lblDVRServerName.Size = new System.Drawing.Size(69, 13);
			this.lblDVRServerName.TabIndex = 23;
			this.lblDVRServerName.Text = "Server Name";
			// 
			// txtDVRServerIP
			// 
			this.txtDVRServerIP.Location = new System.Drawing.Point(179, 60);
			this.txtDVRServerIP.Mask = "000.000.000.000";
			this.txtDVRServerIP.Name = "txtDVRServerIP";
			this.txtDVRServerIP.Size = new System.Drawing.Size(143, 20);
			this.txtDVRServerIP.TabIndex = 22;
			// 
			// lblDVRServerIP
			// 
			this.lblDVRServerIP.AutoSize = true;
			this.lblDVRServerIP.Location = new System.Drawing.Point(48, 63);
			this.lblDVRServerIP.Name = "lblDVRServerIP";
			this.lblDVRServerIP.Size = new System.Drawing.Size(80, 13);
			this.lblDVRServerIP.TabIndex = 21;
			this.lblDVRServerIP.Text = "DVR Server IP ";
			// 
			// cboDVRServerType
			// 
			this.cboDVRServerType.FormattingEnabled = true;
			this.cboDVRServerType.Location = new System.Drawing.Point(179, 22);
			this.cboDVRServerType.Name = "cboDVRServerType";
			this.cboDVRServerType.Size = new System.Drawing.Size(253, 21);
			this.cboDVRServerType.TabIndex = 20;
			// 
			// lblDVRServerType
			// 
			this.lblDVRServerType.AutoSize = true;
			this.lblDVRServerType.Location = new System.Drawing.Point(48, 25);
			this.lblDVRServerType.Name = "lblDVRServerType";
			this.lblDVRServerType.Size = new System.Drawing.Size(91, 13);
			this.lblDVRServerType.TabIndex = 19;
			this.lblDVRServerType.Text = "DVR Server Type";
			// 
			// tpDVRCameraOperation
			// 
			this.tpDVRCameraOperation.Controls.Add(this.cboCameraPriority);
			this.tpDVRCameraOperation.Controls.Add(this.lblCameraPriority);
			this.tpDVRCameraOperation.Controls.Add(this.chkCameraNotification);
			this.tpDVRCameraOperation.Controls.Add(this.numDVRCameraID);
			this.tpDVRCameraOperation.Controls.Add(this.lblDVRCameraID);
			this.tpDVRCameraOperation.Controls.Add(this.comboBox3);
			this.tpDVRCameraOperation.Controls.Add(this.label202);
			this.tpDVRCameraOperation.Controls.Add(this.cboCameraTimeSched);
			this.tpDVRCameraOperation.Controls.Add(this.lblCameraTimeSchedule);
			this.tpDVRCameraOperation.Controls.Add(this.txtDVRCameraName);
			this.tpDVRCameraOperation.Controls.Add(this.lblDVRCameraName);
			this.tpDVRCameraOperation.Controls.Add(this.cboDVRServerID);
			this.tpDVRCameraOperation.Controls.Add(this.lblDVRServerID);
			this.tpDVRCameraOperation.Location = new System.Drawing.Point(4, 22);
			this.tpDVRCameraOperation.Name = "tpDVRCameraOperation";
			this.tpDVRCameraOperation.Padding = new System.Windows.Forms.Padding(3);
			this.tpDVRCameraOperation.Size = new System.Drawing.Size(735, 362);
			this.tpDVRCameraOperation.TabIndex = 67;
			this.tpDVRCameraOperation.Text = "DVR Camera Operation";
			this.tpDVRCameraOperation.UseVisualStyleBackColor = true;
			// 
			// cboCameraPriority
			// 
			this.cboCameraPriority.FormattingEnabled = true;
			this.cboCameraPriority.Location = new System.Drawing.Point(178, 203);
			this.cboCameraPriority.Name = "cboCameraPriority";
			this.cboCameraPriority.Size = new System.Drawing.Size(253, 21);
			this.cboCameraPriority.TabIndex = 33;
			// 
			// lblCameraPriority
			// 
			this.lblCameraPriority.AutoSize = true;
			this.lblCameraPriority.Location = new System.Drawing.Point(47, 206);
			this.lblCameraPriority.Name = "lblCameraPriority";
			this.lblCameraPriority.Size = new System.Drawing.Size(38, 13);
			this.lblCameraPriority.TabIndex = 32;
			this.lblCameraPriority.Text = "Priority";
			// 
			// chkCameraNotification
			// 
			this.chkCameraNotification.AutoSize = true;
			this.chkCameraNotification.Location = new System.Drawing.Point(178, 138);
			this.chkCameraNotification.Name = "chkCameraNotification";
			this.chkCameraNotification.Size = new System.Drawing.Size(121, 17);
			this.chkCameraNotification.TabIndex = 31;
			this.chkCameraNotification.Text = "Notification Enabled";
			this.chkCameraNotification.UseVisualStyleBackColor = true;
			// 
			// numDVRCameraID
			// 
			this.numDVRCameraID.Location = new System.Drawing.Point(178, 68);
			this.numDVRCameraID.Name = "numDVRCameraID";
			this.numDVRCameraID.Size = new System.Drawing.Size(120, 20);
			this.numDVRCameraID.TabIndex = 30;
			// 
			// lblDVRCameraID
			// 
			this.lblDVRCameraID.AutoSize = true;
			this.lblDVRCameraID.Location = new System.Drawing.Point(50, 68);
			this.lblDVRCameraID.Name = "lblDVRCameraID";
			this.lblDVRCameraID.Size = new System.Drawing.Size(57, 13);
			this.lblDVRCameraID.TabIndex = 29;
			this.lblDVRCameraID.Text = "Camera ID";
			// 
			// comboBox3
			// 
			this.comboBox3.FormattingEnabled = true;
			this.comboBox3.Items.AddRange(new object[] {
            "DVR Camera Insert",
            "DVR Camera Delete",
            "DVR Camera Update"});
			this.comboBox3.Location = new System.Drawing.Point(178, 242);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(253, 21);
			this.comboBox3.TabIndex = 28;
			// 
			// label202
			// 
			this.label202.AutoSize = true;
			this.label202.Location = new System.Drawing.Point(47, 245);
			this.label202.Name = "label202";
			this.label202.Size = new System.Drawing.Size(53, 13);
			this.label202.TabIndex = 27;
			this.label202.Text = "Operation";
			// 
			// cboCameraTimeSched
			// 
			this.cboCameraTimeSched.FormattingEnabled = true;
			this.cboCameraTimeSched.Location = new System.Drawing.Point(178, 161);
			this.cboCameraTimeSched.Name = "cboCameraTimeSched";
			this.cboCameraTimeSched.Size = new System.Drawing.Size(253, 21);
			this.cboCameraTimeSched.TabIndex = 26;
			// 
			// lblCameraTimeSchedule
			// 
			this.lblCameraTimeSchedule.AutoSize = true;
			this.lblCameraTimeSchedule.Location = new System.Drawing.Point(47, 164);
			this.lblCameraTimeSchedule.Name = "lblCameraTimeSchedule";
			this.lblCameraTimeSchedule.Size = new System.Drawing.Size(78, 13);
			this.lblCameraTimeSchedule.TabIndex = 25;
			this.lblCameraTimeSchedule.Text = "Time Schedule";
			// 
			// txtDVRCameraName
			// 
			this.txtDVRCameraName.Location = new System.Drawing.Point(178, 103);
			this.txtDVRCameraName.Name = "txtDVRCameraName";
			this.txtDVRCameraName.Size = new System.Drawing.Size(253, 20);
			this.txtDVRCameraName.TabIndex = 24;
			// 
			// lblDVRCameraName
			// 
			this.lblDVRCameraName.AutoSize = true;
			this.lblDVRCameraName.Location = new System.Drawing.Point(47, 106);
			this.lblDVRCameraName.Name = "lblDVRCameraName";
			this.lblDVRCameraName.Size = new System.Drawing.Size(74, 13);
			this.lblDVRCameraName.TabIndex = 23;
			this.lblDVRCameraName.Text = "Camera Name";
			// 
			// cboDVRServerID
			// 
			this.cboDVRServerID.FormattingEnabled = true;
			this.cboDVRServerID.Location = new System.Drawing.Point(178, 28);
			this.cboDVRServerID.Name = "cboDVRServerID";
			this.cboDVRServerID.Size = new System.Drawing.Size(253, 21);
			this.cboDVRServerID.TabIndex = 22;
			// 
			// lblDVRServerID
			// 
			this.lblDVRServerID.AutoSize = true;
			this.lblDVRServerID.Location = new System.Drawing.Point(47, 31);
			this.lblDVRServerID.Name = "lblDVRServerID";
			this.lblDVRServerID.Size = new System.Drawing.Size(64, 13);
			this.lblDVRServerID.TabIndex = 21;
			this.lblDVRServerID.Text = "DVR Server";
			// 
			// tpGatewayDiscover
			// 
			this.tpGatewayDiscover.Controls.Add(this.txtGatewayMac);
			this.tpGatewayDiscover.Controls.Add(this.lblGatewayMac);
			this.tpGatewayDiscover.Controls.Add(this.cboGatewayOperation);
			this.tpGatewayDiscover.Controls.Add(this.lblGatewayOperation);
			this.tpGatewayDiscover.Controls.Add(this.cboGatewayZone);
			this.tpGatewayDiscover.Controls.Add(this.lblGatewayTimeZone);
			this.tpGatewayDiscover.Controls.Add(this.txtGatewayPassword);
			this.tpGatewayDiscover.Controls.Add(this.lblGatewayPassword);
			this.tpGatewayDiscover.Controls.Add(this.numGatewayComport);
			this.tpGatewayDiscover.Controls.Add(this.lblGatewayComport);
			this.tpGatewayDiscover.Controls.Add(this.cboGatewayWorkstation);
			this.tpGatewayDiscover.Controls.Add(this.lblGatewayWorkstation);
			this.tpGatewayDiscover.Controls.Add(this.txtHostIpAddress);
			this.tpGatewayDiscover.Controls.Add(this.lblGatewayIPAddress);
			this.tpGatewayDiscover.Location = new System.Drawing.Point(4, 22);
			this.tpGatewayDiscover.Name = "tpGatewayDiscover";
			this.tpGatewayDiscover.Padding = new System.Windows.Forms.Padding(3);
			this.tpGatewayDiscover.Size = new System.Drawing.Size(735, 362);
			this.tpGatewayDiscover.TabIndex = 68;
			this.tpGatewayDiscover.Text = "Gateway Operation";
			this.tpGatewayDiscover.UseVisualStyleBackColor = true;
			// 
			// txtGatewayMac
			// 
			this.txtGatewayMac.Location = new System.Drawing.Point(187, 197);
			this.txtGatewayMac.Name = "txtGatewayMac";
			this.txtGatewayMac.Size = new System.Drawing.Size(144, 20);
			this.txtGatewayMac.TabIndex = 15;
			// 
			// lblGatewayMac
			// 
			this.lblGatewayMac.AutoSize = true;
			this.lblGatewayMac.Location = new System.Drawing.Point(62, 200);
			this.lblGatewayMac.Name = "lblGatewayMac";
			this.lblGatewayMac.Size = new System.Drawing.Size(75, 13);
			this.lblGatewayMac.TabIndex = 14;
			this.lblGatewayMac.Text = "Gateway MAC";
			// 
			// cboGatewayOperation
			// 
			this.cboGatewayOperation.FormattingEnabled = true;
			this.cboGatewayOperation.Items.AddRange(new object[] {
            "Discover Gateway",
            "Delete Gateway",
            "Replace Gateway"});
			this.cboGatewayOperation.Location = new System.Drawing.Point(187, 271);
			this.cboGatewayOperation.Name = "cboGatewayOperation";
			this.cboGatewayOperation.Size = new System.Drawing.Size(144, 21);
			this.cboGatewayOperation.TabIndex = 13;
			// 
			// lblGatewayOperation
			// 
			this.lblGatewayOperation.AutoSize = true;
			this.lblGatewayOperation.Location = new System.Drawing.Point(62, 274);
			this.lblGatewayOperation.Name = "lblGatewayOperation";
			this.lblGatewayOperation.Size = new System.Drawing.Size(53, 13);
			this.lblGatewayOperation.TabIndex = 12;
			this.lblGatewayOperation.Text = "Operation";
			// 
			// cboGatewayZone
			// 
			this.cboGatewayZone.FormattingEnabled = true;
			this.cboGatewayZone.Location = new System.Drawing.Point(187, 233);
			this.cboGatewayZone.Name = "cboGatewayZone";
			this.cboGatewayZone.Size = new System.Drawing.Size(144, 21);
			this.cboGatewayZone.TabIndex = 11;
			// 
			// lblGatewayTimeZone
			// 
			this.lblGatewayTimeZone.AutoSize = true;
			this.lblGatewayTimeZone.Location = new System.Drawing.Point(62, 233);
			this.lblGatewayTimeZone.Name = "lblGatewayTimeZone";
			this.lblGatewayTimeZone.Size = new System.Drawing.Size(58, 13);
			this.lblGatewayTimeZone.TabIndex = 10;
			this.lblGatewayTimeZone.Text = "Time Zone";
			// 
			// txtGatewayPassword
			// 
			this.txtGatewayPassword.Location = new System.Drawing.Point(187, 159);
			this.txtGatewayPassword.Name = "txtGatewayPassword";
			this.txtGatewayPassword.PasswordChar = '*';
			this.txtGatewayPassword.Size = new System.Drawing.Size(144, 20);
			this.txtGatewayPassword.TabIndex = 9;
			// 
			// lblGatewayPassword
			// 
			this.lblGatewayPassword.AutoSize = true;
			this.lblGatewayPassword.Location = new System.Drawing.Point(62, 162);
			this.lblGatewayPassword.Name = "lblGatewayPassword";
			this.lblGatewayPassword.Size = new System.Drawing.Size(53, 13);
			this.lblGatewayPassword.TabIndex = 8;
			this.lblGatewayPassword.Text = "Password";
			// 
			// numGatewayComport
			// 
			this.numGatewayComport.Location = new System.Drawing.Point(187, 126);
			this.numGatewayComport.Name = "numGatewayComport";
			this.numGatewayComport.Size = new System.Drawing.Size(144, 20);
			this.numGatewayComport.TabIndex = 7;
			// 
			// lblGatewayComport
			// 
			this.lblGatewayComport.AutoSize = true;
			this.lblGatewayComport.Location = new System.Drawing.Point(62, 128);
			this.lblGatewayComport.Name = "lblGatewayComport";
			this.lblGatewayComport.Size = new System.Drawing.Size(46, 13);
			this.lblGatewayComport.TabIndex = 6;
			this.lblGatewayComport.Text = "Comport";
			// 
			// cboGatewayWorkstation
			// 
			this.cboGatewayWorkstation.FormattingEnabled = true;
			this.cboGatewayWorkstation.Location = new System.Drawing.Point(187, 86);
			this.cboGatewayWorkstation.Name = "cboGatewayWorkstation";
			this.cboGatewayWorkstation.Size = new System.Drawing.Size(144, 21);
			this.cboGatewayWorkstation.TabIndex = 5;
			// 
			// lblGatewayWorkstation
			// 
			this.lblGatewayWorkstation.AutoSize = true;
			this.lblGatewayWorkstation.Location = new System.Drawing.Point(62, 89);
			this.lblGatewayWorkstation.Name = "lblGatewayWorkstation";
			this.lblGatewayWorkstation.Size = new System.Drawing.Size(62, 13);
			this.lblGatewayWorkstation.TabIndex = 4;
			this.lblGatewayWorkstation.Text = "Com Server";
			// 
			// txtHostIpAddress
			// 
			this.txtHostIpAddress.Location = new System.Drawing.Point(187, 50);
			this.txtHostIpAddress.Name = "txtHostIpAddress";
			this.txtHostIpAddress.Size = new System.Drawing.Size(144, 20);
			this.txtHostIpAddress.TabIndex = 3;
			// 
			// lblGatewayIPAddress
			// 
			this.lblGatewayIPAddress.AutoSize = true;
			this.lblGatewayIPAddress.Location = new System.Drawing.Point(62, 53);
			this.lblGatewayIPAddress.Name = "lblGatewayIPAddress";
			this.lblGatewayIPAddress.Size = new System.Drawing.Size(83, 13);
			this.lblGatewayIPAddress.TabIndex = 0;
			this.lblGatewayIPAddress.Text = "Host IP Address";
			// 
			// tpWirelessLock
			// 
			this.tpWirelessLock.Controls.Add(this.txtLockReplaceID);
			this.tpWirelessLock.Controls.Add(this.lblReplaceLockID);
			this.tpWirelessLock.Controls.Add(this.numLockSearch);
			this.tpWirelessLock.Controls.Add(this.lblLockSearch);
			this.tpWirelessLock.Controls.Add(this.txtLockID);
			this.tpWirelessLock.Controls.Add(this.lblLockID);
			this.tpWirelessLock.Controls.Add(this.cboLockOperation);
			this.tpWirelessLock.Controls.Add(this.lblLockOperation);
			this.tpWirelessLock.Controls.Add(this.cboLockComport);
			this.tpWirelessLock.Controls.Add(this.lblLockComport);
			this.tpWirelessLock.Controls.Add(this.cboLockComServer);
			this.tpWirelessLock.Controls.Add(this.lblLockComServer);
			this.tpWirelessLock.Location = new System.Drawing.Point(4, 22);
			this.tpWirelessLock.Name = "tpWirelessLock";
			this.tpWirelessLock.Padding = new System.Windows.Forms.Padding(3);
			this.tpWirelessLock.Size = new System.Drawing.Size(735, 362);
			this.tpWirelessLock.TabIndex = 69;
			this.tpWirelessLock.Text = "Wireless Lock Operation";
			this.tpWirelessLock.UseVisualStyleBackColor = true;
			// 
			// txtLockReplaceID
			// 
			this.txtLockReplaceID.Location = new System.Drawing.Point(197, 182);
			this.txtLockReplaceID.Name = "txtLockReplaceID";
			this.txtLockReplaceID.Size = new System.Drawing.Size(144, 20);
			this.txtLockReplaceID.TabIndex = 25;
			// 
			// lblReplaceLockID
			// 
			this.lblReplaceLockID.AutoSize = true;
			this.lblReplaceLockID.Location = new System.Drawing.Point(81, 185);
			this.lblReplaceLockID.Name = "lblReplaceLockID";
			this.lblReplaceLockID.Size = new System.Drawing.Size(110, 13);
			this.lblReplaceLockID.TabIndex = 24;
			this.lblReplaceLockID.Text = "Replace with Lock ID";
			// 
			// numLockSearch
			// 
			this.numLockSearch.Location = new System.Drawing.Point(197, 120);
			this.numLockSearch.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numLockSearch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numLockSearch.Name = "numLockSearch";
			this.numLockSearch.Size = new System.Drawing.Size(144, 20);
			this.numLockSearch.TabIndex = 23;
			this.numLockSearch.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lblLockSearch
			// 
			this.lblLockSearch.AutoSize = true;
			this.lblLockSearch.Location = new System.Drawing.Point(81, 122);
			this.lblLockSearch.Name = "lblLockSearch";
			this.lblLockSearch.Size = new System.Drawing.Size(100, 13);
			this.lblLockSearch.TabIndex = 22;
			this.lblLockSearch.Text = "Search No of Lock ";
			// 
			// txtLockID
			// 
			this.txtLockID.Location = new System.Drawing.Point(197, 151);
			this.txtLockID.Name = "txtLockID";
			this.txtLockID.Size = new System.Drawing.Size(144, 20);
			this.txtLockID.TabIndex = 21;
			// 
			// lblLockID
			// 
			this.lblLockID.AutoSize = true;
			this.lblLockID.Location = new System.Drawing.Point(81, 154);
			this.lblLockID.Name = "lblLockID";
			this.lblLockID.Size = new System.Drawing.Size(45, 13);
			this.lblLockID.TabIndex = 20;
			this.lblLockID.Text = "Lock ID";
			// 
			// cboLockOperation
			// 
			this.cboLockOperation.FormattingEnabled = true;
			this.cboLockOperation.Items.AddRange(new object[] {
            "Add Lock",
            "Remove Lock",
            "Replace Lock"});
			this.cboLockOperation.Location = new System.Drawing.Point(197, 217);
			this.cboLockOperation.Name = "cboLockOperation";
			this.cboLockOperation.Size = new System.Drawing.Size(144, 21);
			this.cboLockOperation.TabIndex = 19;
			// 
			// lblLockOperation
			// 
			this.lblLockOperation.AutoSize = true;
			this.lblLockOperation.Location = new System.Drawing.Point(81, 220);
			this.lblLockOperation.Name = "lblLockOperation";
			this.lblLockOperation.Size = new System.Drawing.Size(53, 13);
			this.lblLockOperation.TabIndex = 18;
			this.lblLockOperation.Text = "Operation";
			// 
			// cboLockComport
			// 
			this.cboLockComport.FormattingEnabled = true;
			this.cboLockComport.Location = new System.Drawing.Point(197, 83);
			this.cboLockComport.Name = "cboLockComport";
			this.cboLockComport.Size = new System.Drawing.Size(144, 21);
			this.cboLockComport.TabIndex = 17;
			// 
			// lblLockComport
			// 
			this.lblLockComport.AutoSize = true;
			this.lblLockComport.Location = new System.Drawing.Point(81, 86);
			this.lblLockComport.Name = "lblLockComport";
			this.lblLockComport.Size = new System.Drawing.Size(46, 13);
			this.lblLockComport.TabIndex = 16;
			this.lblLockComport.Text = "Comport";
			// 
			// cboLockComServer
			// 
			this.cboLockComServer.FormattingEnabled = true;
			this.cboLockComServer.Location = new System.Drawing.Point(197, 46);
			this.cboLockComServer.Name = "cboLockComServer";
			this.cboLockComServer.Size = new System.Drawing.Size(144, 21);
			this.cboLockComServer.TabIndex = 15;
			// 
			// lblLockComServer
			// 
			this.lblLockComServer.AutoSize = true;
			this.lblLockComServer.Location = new System.Drawing.Point(81, 49);
			this.lblLockComServer.Name = "lblLockComServer";
			this.lblLockComServer.Size = new System.Drawing.Size(59, 13);
			this.lblLockComServer.TabIndex = 14;
			this.lblLockComServer.Text = "ComServer";
			// 
			// tpLinkConfiguration
			// 
			this.tpLinkConfiguration.Controls.Add(this.splitContainer2);
			this.tpLinkConfiguration.Location = new System.Drawing.Point(4, 22);
			this.tpLinkConfiguration.Name = "tpLinkConfiguration";
			this.tpLinkConfiguration.Padding = new System.Windows.Forms.Padding(3);
			this.tpLinkConfiguration.Size = new System.Drawing.Size(735, 362);
			this.tpLinkConfiguration.TabIndex = 70;
			this.tpLinkConfiguration.Text = "Link Configuration";
			this.tpLinkConfiguration.UseVisualStyleBackColor = true;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(3, 3);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;

			//
			// splitContainer2.Panel1
			//
			this.splitContainer2.Panel1.Controls.Add(this.tabControl3);
			//
			// splitContainer2.Panel2
			//
			this.splitContainer2.Panel2.Controls.Add(this.lblLinkOperation);
			this.splitContainer2.Panel2.Controls.Add(this.cboLinkOpr);
			this.splitContainer2.Size = new System.Drawing.Size(729, 356);
			this.splitContainer2.SplitterDistance = 310;
			this.splitContainer2.TabIndex = 0;
			// 
			// tabControl3
			// 
			this.tabControl3.Controls.Add(this.tpLinkGeneral);
			this.tabControl3.Controls.Add(this.tpLinkInput);
			this.tabControl3.Controls.Add(this.tpLinkOutput);
			this.tabControl3.Controls.Add(this.tpLinkLocation);
			this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl3.Location = new System.Drawing.Point(0, 0);
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedIndex = 0;
			this.tabControl3.Size = new System.Drawing.Size(729, 310);
			this.tabControl3.TabIndex = 0;
			// 
			// tpLinkGeneral
			// 
			this.tpLinkGeneral.Controls.Add(this.chkLinkDailUp);
			this.tpLinkGeneral.Controls.Add(this.chkLinkAlertResponse);
			this.tpLinkGeneral.Controls.Add(this.chkLinkReportActivity);
			this.tpLinkGeneral.Controls.Add(this.chkLinkEnabled);
			this.tpLinkGeneral.Controls.Add(this.cboLinkRemoteProg);
			this.tpLinkGeneral.Controls.Add(this.lblLinktoRemoteLink);
			this.tpLinkGeneral.Controls.Add(this.cboLinkManualCtrlPriv);
			this.tpLinkGeneral.Controls.Add(this.lblLinkManualPriv);
			this.tpLinkGeneral.Controls.Add(this.numLinkAlertPriority);
			this.tpLinkGeneral.Controls.Add(this.linkAlertPriority);
			this.tpLinkGeneral.Controls.Add(this.cboLinkEnabledSchedule);
			this.tpLinkGeneral.Controls.Add(this.lblLinkEnabledSchedule);
			this.tpLinkGeneral.Controls.Add(this.numLinkNo);
			this.tpLinkGeneral.Controls.Add(this.lblLinkNo);
			this.tpLinkGeneral.Controls.Add(this.cboLinkPanelNo);
			this.tpLinkGeneral.Controls.Add(this.lblLinkPanelNo);
			this.tpLinkGeneral.Controls.Add(this.txtLinkName);
			this.tpLinkGeneral.Controls.Add(this.lblLinkName);
			this.tpLinkGeneral.Controls.Add(this.cboAvailableLink);
			this.tpLinkGeneral.Controls.Add(this.lblAvailableLink);
			this.tpLinkGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpLinkGeneral.Name = "tpLinkGeneral";
			this.tpLinkGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpLinkGeneral.Size = new System.Drawing.Size(721, 284);
			this.tpLinkGeneral.TabIndex = 0;
			this.tpLinkGeneral.Text = "General";
			this.tpLinkGeneral.UseVisualStyleBackColor = true;
			// 
			// chkLinkDailUp
			// 
			this.chkLinkDailUp.AutoSize = true;
			this.chkLinkDailUp.Location = new System.Drawing.Point(393, 135);
			this.chkLinkDailUp.Name = "chkLinkDailUp";
			this.chkLinkDailUp.Size = new System.Drawing.Size(121, 17);
			this.chkLinkDailUp.TabIndex = 19;
			this.chkLinkDailUp.Text = "Dailup on Activation";
			this.chkLinkDailUp.UseVisualStyleBackColor = true;
			// 
			// chkLinkAlertResponse
			// 
			this.chkLinkAlertResponse.AutoSize = true;
			this.chkLinkAlertResponse.Location = new System.Drawing.Point(393, 108);
			this.chkLinkAlertResponse.Name = "chkLinkAlertResponse";
			this.chkLinkAlertResponse.Size = new System.Drawing.Size(143, 17);
			this.chkLinkAlertResponse.TabIndex = 18;
			this.chkLinkAlertResponse.Text = "Alert Requires Response";
			this.chkLinkAlertResponse.UseVisualStyleBackColor = true;
			// 
			// chkLinkReportActivity
			// 
			this.chkLinkReportActivity.AutoSize = true;
			this.chkLinkReportActivity.Location = new System.Drawing.Point(393, 82);
			this.chkLinkReportActivity.Name = "chkLinkReportActivity";
			this.chkLinkReportActivity.Size = new System.Drawing.Size(95, 17);
			this.chkLinkReportActivity.TabIndex = 17;
			this.chkLinkReportActivity.Text = "Report Activity";
			this.chkLinkReportActivity.UseVisualStyleBackColor = true;
			// 
			// chkLinkEnabled
			// 
			this.chkLinkEnabled.AutoSize = true;
			this.chkLinkEnabled.Location = new System.Drawing.Point(393, 56);
			this.chkLinkEnabled.Name = "chkLinkEnabled";
			this.chkLinkEnabled.Size = new System.Drawing.Size(65, 17);
			this.chkLinkEnabled.TabIndex = 16;
			this.chkLinkEnabled.Text = "Enabled";
			this.chkLinkEnabled.UseVisualStyleBackColor = true;
			// 
			// cboLinkRemoteProg
			// 
			this.cboLinkRemoteProg.FormattingEnabled = true;
			this.cboLinkRemoteProg.Location = new System.Drawing.Point(162, 216);
			this.cboLinkRemoteProg.Name = "cboLinkRemoteProg";
			this.cboLinkRemoteProg.Size = new System.Drawing.Size(162, 21);
			this.cboLinkRemoteProg.TabIndex = 15;
			// 
			// lblLinktoRemoteLink
			// 
			this.lblLinktoRemoteLink.AutoSize = true;
			this.lblLinktoRemoteLink.Location = new System.Drawing.Point(29, 219);
			this.lblLinktoRemoteLink.Name = "lblLinktoRemoteLink";
			this.lblLinktoRemoteLink.Size = new System.Drawing.Size(127, 13);
			this.lblLinktoRemoteLink.TabIndex = 14;
			this.lblLinktoRemoteLink.Text = "Link to Remote Link Prog";
			// 
			// cboLinkManualCtrlPriv
			// 
			this.cboLinkManualCtrlPriv.FormattingEnabled = true;
			this.cboLinkManualCtrlPriv.Location = new System.Drawing.Point(162, 189);
			this.cboLinkManualCtrlPriv.Name = "cboLinkManualCtrlPriv";
			this.cboLinkManualCtrlPriv.Size = new System.Drawing.Size(162, 21);
			this.cboLinkManualCtrlPriv.TabIndex = 13;
			// 
			// lblLinkManualPriv
			// 
			this.lblLinkManualPriv.AutoSize = true;
			this.lblLinkManualPriv.Location = new System.Drawing.Point(29, 192);
			this.lblLinkManualPriv.Name = "lblLinkManualPriv";
			this.lblLinkManualPriv.Size = new System.Drawing.Size(99, 13);
			this.lblLinkManualPriv.TabIndex = 12;
			this.lblLinkManualPriv.Text = "Manual Control Priv";
			// 
			// numLinkAlertPriority
			// 
			this.numLinkAlertPriority.Location = new System.Drawing.Point(162, 163);
			this.numLinkAlertPriority.Name = "numLinkAlertPriority";
			this.numLinkAlertPriority.Size = new System.Drawing.Size(162, 20);
			this.numLinkAlertPriority.TabIndex = 11;
			// 
			// linkAlertPriority
			// 
			this.linkAlertPriority.AutoSize = true;
			this.linkAlertPriority.Location = new System.Drawing.Point(29, 165);
			this.linkAlertPriority.Name = "linkAlertPriority";
			this.linkAlertPriority.Size = new System.Drawing.Size(62, 13);
			this.linkAlertPriority.TabIndex = 10;
			this.linkAlertPriority.Text = "Alert Priority";
			// 
			// cboLinkEnabledSchedule
			// 
			this.cboLinkEnabledSchedule.FormattingEnabled = true;
			this.cboLinkEnabledSchedule.Location = new System.Drawing.Point(162, 136);
			this.cboLinkEnabledSchedule.Name = "cboLinkEnabledSchedule";
			this.cboLinkEnabledSchedule.Size = new System.Drawing.Size(162, 21);
			this.cboLinkEnabledSchedule.TabIndex = 9;
			// 
			// lblLinkEnabledSchedule
			// 
			this.lblLinkEnabledSchedule.AutoSize = true;
			this.lblLinkEnabledSchedule.Location = new System.Drawing.Point(29, 139);
			this.lblLinkEnabledSchedule.Name = "lblLinkEnabledSchedule";
			this.lblLinkEnabledSchedule.Size = new System.Drawing.Size(88, 13);
			this.lblLinkEnabledSchedule.TabIndex = 8;
			this.lblLinkEnabledSchedule.Text = "Enable Schedule";
			// 
			// numLinkNo
			// 
			this.numLinkNo.Location = new System.Drawing.Point(162, 83);
			this.numLinkNo.Name = "numLinkNo";
			this.numLinkNo.Size = new System.Drawing.Size(162, 20);
			this.numLinkNo.TabIndex = 7;
			// 
			// lblLinkNo
			// 
			this.lblLinkNo.AutoSize = true;
			this.lblLinkNo.Location = new System.Drawing.Point(26, 85);
			this.lblLinkNo.Name = "lblLinkNo";
			this.lblLinkNo.Size = new System.Drawing.Size(44, 13);
			this.lblLinkNo.TabIndex = 6;
			this.lblLinkNo.Text = "Link No";
			// 
			// cboLinkPanelNo
			// 
			this.cboLinkPanelNo.FormattingEnabled = true;
			this.cboLinkPanelNo.Location = new System.Drawing.Point(162, 109);
			this.cboLinkPanelNo.Name = "cboLinkPanelNo";
			this.cboLinkPanelNo.Size = new System.Drawing.Size(162, 21);
			this.cboLinkPanelNo.TabIndex = 5;
			// 
			// lblLinkPanelNo
			// 
			this.lblLinkPanelNo.AutoSize = true;
			this.lblLinkPanelNo.Location = new System.Drawing.Point(26, 112);
			this.lblLinkPanelNo.Name = "lblLinkPanelNo";
			this.lblLinkPanelNo.Size = new System.Drawing.Size(34, 13);
			this.lblLinkPanelNo.TabIndex = 4;
			this.lblLinkPanelNo.Text = "Panel";
			// 
			// txtLinkName
			// 
			this.txtLinkName.Location = new System.Drawing.Point(162, 57);
			this.txtLinkName.Name = "txtLinkName";
			this.txtLinkName.Size = new System.Drawing.Size(162, 20);
			this.txtLinkName.TabIndex = 3;
			// 
			// lblLinkName
			// 
			this.lblLinkName.AutoSize = true;
			this.lblLinkName.Location = new System.Drawing.Point(26, 60);
			this.lblLinkName.Name = "lblLinkName";
			this.lblLinkName.Size = new System.Drawing.Size(58, 13);
			this.lblLinkName.TabIndex = 2;
			this.lblLinkName.Text = "Link Name";
			// 
			// cboAvailableLink
			// 
			this.cboAvailableLink.FormattingEnabled = true;
			this.cboAvailableLink.Location = new System.Drawing.Point(162, 30);
			this.cboAvailableLink.Name = "cboAvailableLink";
			this.cboAvailableLink.Size = new System.Drawing.Size(162, 21);
			this.cboAvailableLink.TabIndex = 1;
			// 
			// lblAvailableLink
			// 
			this.lblAvailableLink.AutoSize = true;
			this.lblAvailableLink.Location = new System.Drawing.Point(26, 33);
			this.lblAvailableLink.Name = "lblAvailableLink";
			this.lblAvailableLink.Size = new System.Drawing.Size(73, 13);
			this.lblAvailableLink.TabIndex = 0;
			this.lblAvailableLink.Text = "Available Link";
			// 
			// tpLinkInput
			// 
			this.tpLinkInput.Controls.Add(this.lblLinkTrackSchedule);
			this.tpLinkInput.Controls.Add(this.cboLinkTrackSchedule);
			this.tpLinkInput.Controls.Add(this.grpInput);
			this.tpLinkInput.Location = new System.Drawing.Point(4, 22);
			this.tpLinkInput.Name = "tpLinkInput";
			this.tpLinkInput.Padding = new System.Windows.Forms.Padding(3);
			this.tpLinkInput.Size = new System.Drawing.Size(721, 284);
			this.tpLinkInput.TabIndex = 1;
			this.tpLinkInput.Text = "Input";
			this.tpLinkInput.UseVisualStyleBackColor = true;
			// 
			// lblLinkTrackSchedule
			// 
			this.lblLinkTrackSchedule.AutoSize = true;
			this.lblLinkTrackSchedule.Location = new System.Drawing.Point(381, 96);
			this.lblLinkTrackSchedule.Name = "lblLinkTrackSchedule";
			this.lblLinkTrackSchedule.Size = new System.Drawing.Size(83, 13);
			this.lblLinkTrackSchedule.TabIndex = 2;
			this.lblLinkTrackSchedule.Text = "Track Schedule";
			// 
			// cboLinkTrackSchedule
			// 
			this.cboLinkTrackSchedule.FormattingEnabled = true;
			this.cboLinkTrackSchedule.Location = new System.Drawing.Point(381, 123);
			this.cboLinkTrackSchedule.Name = "cboLinkTrackSchedule";
			this.cboLinkTrackSchedule.Size = new System.Drawing.Size(272, 21);
			this.cboLinkTrackSchedule.TabIndex = 1;
			// 
			// grpInput
			// 
			this.grpInput.Controls.Add(this.cboLinkInput5);
			this.grpInput.Controls.Add(this.cboLinkInput4);
			this.grpInput.Controls.Add(this.cboLinkInput3);
			this.grpInput.Controls.Add(this.cboLinkInput2);
			this.grpInput.Controls.Add(this.cboLinkInput1);
			this.grpInput.Location = new System.Drawing.Point(29, 32);
			this.grpInput.Name = "grpInput";
			this.grpInput.Size = new System.Drawing.Size(337, 203);
			this.grpInput.TabIndex = 0;
			this.grpInput.TabStop = false;
			this.grpInput.Text = "Inputs";
			// 
			// cboLinkInput5
			//
			this.cboLinkInput5.FormattingEnabled = true;
		}
	}
}
