using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelriRex.APITest
{
    public partial class FormMain : Form
    {
        #region Initialization

        private void InitializeComponentPart6()
        {
            tpReaderConfigPriorities.TabIndex = 3;
            tpReaderConfigPriorities.Text = "Priorities";
            tpReaderConfigPriorities.UseVisualStyleBackColor = true;

            numRdrConfigPriValidAccess.Location = new System.Drawing.Point(575, 221);
            numRdrConfigPriValidAccess.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriValidAccess.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriValidAccess.Name = "numRdrConfigPriValidAccess";
            numRdrConfigPriValidAccess.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriValidAccess.TabIndex = 368;
            numRdrConfigPriValidAccess.Value = new decimal(new int[] {1, 0, 0, 0});

            chkRdrConfigPriValidAccessResp.AutoSize = true;
            chkRdrConfigPriValidAccessResp.Location = new System.Drawing.Point(658, 225);
            chkRdrConfigPriValidAccessResp.Name = "chkRdrConfigPriValidAccessResp";
            chkRdrConfigPriValidAccessResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriValidAccessResp.TabIndex = 367;
            chkRdrConfigPriValidAccessResp.Text = "Yes";
            chkRdrConfigPriValidAccessResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriValidAccessAck.AutoSize = true;
            chkRdrConfigPriValidAccessAck.Location = new System.Drawing.Point(512, 222);
            chkRdrConfigPriValidAccessAck.Name = "chkRdrConfigPriValidAccessAck";
            chkRdrConfigPriValidAccessAck.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriValidAccessAck.TabIndex = 366;
            chkRdrConfigPriValidAccessAck.Text = "Yes";
            chkRdrConfigPriValidAccessAck.UseVisualStyleBackColor = true;

            label218.AutoSize = true;
            label218.Location = new System.Drawing.Point(386, 223);
            label218.Name = "label218";
            label218.Size = new System.Drawing.Size(68, 13);
            label218.TabIndex = 365;
            label218.Text = "Valid Access";

            label217.AutoSize = true;
            label217.Location = new System.Drawing.Point(584, 67);
            label217.Name = "label217";
            label217.Size = new System.Drawing.Size(38, 13);
            label217.TabIndex = 364;
            label217.Text = "Priority";

            numRdrConfigPriCommonCode.Location = new System.Drawing.Point(575, 195);
            numRdrConfigPriCommonCode.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriCommonCode.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriCommonCode.Name = "numRdrConfigPriCommonCode";
            numRdrConfigPriCommonCode.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriCommonCode.TabIndex = 360;
            numRdrConfigPriCommonCode.Value = new decimal(new int[] {1, 0, 0, 0});

            numRdrConfigPriManualDoorControl.Location = new System.Drawing.Point(575, 169);
            numRdrConfigPriManualDoorControl.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriManualDoorControl.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriManualDoorControl.Name = "numRdrConfigPriManualDoorControl";
            numRdrConfigPriManualDoorControl.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriManualDoorControl.TabIndex = 359;
            numRdrConfigPriManualDoorControl.Value = new decimal(new int[] {1, 0, 0, 0});

            numRdrConfigPriFreeAccess.Location = new System.Drawing.Point(575, 143);
            numRdrConfigPriFreeAccess.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriFreeAccess.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriFreeAccess.Name = "numRdrConfigPriFreeAccess";
            numRdrConfigPriFreeAccess.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriFreeAccess.TabIndex = 358;
            numRdrConfigPriFreeAccess.Value = new decimal(new int[] {1, 0, 0, 0});

            numRdrConfigPriBypass.Location = new System.Drawing.Point(575, 117);
            numRdrConfigPriBypass.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriBypass.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriBypass.Name = "numRdrConfigPriBypass";
            numRdrConfigPriBypass.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriBypass.TabIndex = 357;
            numRdrConfigPriBypass.Value = new decimal(new int[] {1, 0, 0, 0});

            chkRdrConfigPriCommonCodeResp.AutoSize = true;
            chkRdrConfigPriCommonCodeResp.Location = new System.Drawing.Point(658, 199);
            chkRdrConfigPriCommonCodeResp.Name = "chkRdrConfigPriCommonCodeResp";
            chkRdrConfigPriCommonCodeResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriCommonCodeResp.TabIndex = 353;
            chkRdrConfigPriCommonCodeResp.Text = "Yes";
            chkRdrConfigPriCommonCodeResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriManualDoorControlResp.AutoSize = true;
            chkRdrConfigPriManualDoorControlResp.Location = new System.Drawing.Point(658, 173);
            chkRdrConfigPriManualDoorControlResp.Name = "chkRdrConfigPriManualDoorControlResp";
            chkRdrConfigPriManualDoorControlResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriManualDoorControlResp.TabIndex = 352;
            chkRdrConfigPriManualDoorControlResp.Text = "Yes";
            chkRdrConfigPriManualDoorControlResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriFreeAccessResp.AutoSize = true;
            chkRdrConfigPriFreeAccessResp.Location = new System.Drawing.Point(658, 147);
            chkRdrConfigPriFreeAccessResp.Name = "chkRdrConfigPriFreeAccessResp";
            chkRdrConfigPriFreeAccessResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriFreeAccessResp.TabIndex = 351;
            chkRdrConfigPriFreeAccessResp.Text = "Yes";
            chkRdrConfigPriFreeAccessResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriBypassResp.AutoSize = true;
            chkRdrConfigPriBypassResp.Location = new System.Drawing.Point(658, 119);
            chkRdrConfigPriBypassResp.Name = "chkRdrConfigPriBypassResp";
            chkRdrConfigPriBypassResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriBypassResp.TabIndex = 350;
            chkRdrConfigPriBypassResp.Text = "Yes";
            chkRdrConfigPriBypassResp.UseVisualStyleBackColor = true;

            label215.Location = new System.Drawing.Point(655, 67);
            label215.Name = "label215";
            label215.Size = new System.Drawing.Size(59, 47);
            label215.TabIndex = 349;
            label215.Text = "Alert Response Required";

            chkRdrConfigPriCommonCodeAck.AutoSize = true;
            chkRdrConfigPriCommonCodeAck.Location = new System.Drawing.Point(512, 196);
            chkRdrConfigPriCommonCodeAck.Name = "chkRdrConfigPriCommonCodeAck";
            chkRdrConfigPriCommonCodeAck.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriCommonCodeAck.TabIndex = 345;
            chkRdrConfigPriCommonCodeAck.Text = "Yes";
            chkRdrConfigPriCommonCodeAck.UseVisualStyleBackColor = true;

            chkRdrConfigPriManualDoorControlAck.AutoSize = true;
            chkRdrConfigPriManualDoorControlAck.Location = new System.Drawing.Point(512, 172);
            chkRdrConfigPriManualDoorControlAck.Name = "chkRdrConfigPriManualDoorControlAck";
            chkRdrConfigPriManualDoorControlAck.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriManualDoorControlAck.TabIndex = 344;
            chkRdrConfigPriManualDoorControlAck.Text = "Yes";
            chkRdrConfigPriManualDoorControlAck.UseVisualStyleBackColor = true;

            chkRdrConfigPriFreeAccessAck.AutoSize = true;
            chkRdrConfigPriFreeAccessAck.Location = new System.Drawing.Point(512, 145);
            chkRdrConfigPriFreeAccessAck.Name = "chkRdrConfigPriFreeAccessAck";
            chkRdrConfigPriFreeAccessAck.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriFreeAccessAck.TabIndex = 343;
            chkRdrConfigPriFreeAccessAck.Text = "Yes";
            chkRdrConfigPriFreeAccessAck.UseVisualStyleBackColor = true;

            label216.Location = new System.Drawing.Point(509, 67);
            label216.Name = "label216";
            label216.Size = new System.Drawing.Size(59, 47);
            label216.TabIndex = 342;
            label216.Text = "Eanble Operator Acknowledge";

            chkRdrConfigPriBypassAck.AutoSize = true;
            chkRdrConfigPriBypassAck.Location = new System.Drawing.Point(512, 118);
            chkRdrConfigPriBypassAck.Name = "chkRdrConfigPriBypassAck";
            chkRdrConfigPriBypassAck.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriBypassAck.TabIndex = 340;
            chkRdrConfigPriBypassAck.Text = "Yes";
            chkRdrConfigPriBypassAck.UseVisualStyleBackColor = true;

            label221.AutoSize = true;
            label221.Location = new System.Drawing.Point(386, 197);
            label221.Name = "label221";
            label221.Size = new System.Drawing.Size(76, 13);
            label221.TabIndex = 332;
            label221.Text = "Common Code";

            label222.AutoSize = true;
            label222.Location = new System.Drawing.Point(386, 171);
            label222.Name = "label222";
            label222.Size = new System.Drawing.Size(104, 13);
            label222.TabIndex = 330;
            label222.Text = "Manual Door Control";

            label223.AutoSize = true;
            label223.Location = new System.Drawing.Point(386, 145);
            label223.Name = "label223";
            label223.Size = new System.Drawing.Size(69, 13);
            label223.TabIndex = 328;
            label223.Text = "Free Access:";

            label224.AutoSize = true;
            label224.Location = new System.Drawing.Point(386, 120);
            label224.Name = "label224";
            label224.Size = new System.Drawing.Size(44, 13);
            label224.TabIndex = 326;
            label224.Text = "Bypass:";

            chkRdrConfigPriOtherDeniedRelay.AutoSize = true;
            chkRdrConfigPriOtherDeniedRelay.Location = new System.Drawing.Point(267, 222);
            chkRdrConfigPriOtherDeniedRelay.Name = "chkRdrConfigPriOtherDeniedRelay";
            chkRdrConfigPriOtherDeniedRelay.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriOtherDeniedRelay.TabIndex = 325;
            chkRdrConfigPriOtherDeniedRelay.Text = "Yes";
            chkRdrConfigPriOtherDeniedRelay.UseVisualStyleBackColor = true;

            chkRdrConfigPriAPBViolateRelay.AutoSize = true;
            chkRdrConfigPriAPBViolateRelay.Location = new System.Drawing.Point(267, 196);
            chkRdrConfigPriAPBViolateRelay.Name = "chkRdrConfigPriAPBViolateRelay";
            chkRdrConfigPriAPBViolateRelay.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriAPBViolateRelay.TabIndex = 324;
            chkRdrConfigPriAPBViolateRelay.Text = "Yes";
            chkRdrConfigPriAPBViolateRelay.UseVisualStyleBackColor = true;

            chkRdrConfigPriValidBadgeRelay.AutoSize = true;
            chkRdrConfigPriValidBadgeRelay.Location = new System.Drawing.Point(267, 170);
            chkRdrConfigPriValidBadgeRelay.Name = "chkRdrConfigPriValidBadgeRelay";
            chkRdrConfigPriValidBadgeRelay.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriValidBadgeRelay.TabIndex = 323;
            chkRdrConfigPriValidBadgeRelay.Text = "Yes";
            chkRdrConfigPriValidBadgeRelay.UseVisualStyleBackColor = true;

            chkRdrConfigPriTrackBadgeRelay.AutoSize = true;
            chkRdrConfigPriTrackBadgeRelay.Location = new System.Drawing.Point(267, 144);
            chkRdrConfigPriTrackBadgeRelay.Name = "chkRdrConfigPriTrackBadgeRelay";
            chkRdrConfigPriTrackBadgeRelay.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriTrackBadgeRelay.TabIndex = 322;
            chkRdrConfigPriTrackBadgeRelay.Text = "Yes";
            chkRdrConfigPriTrackBadgeRelay.UseVisualStyleBackColor = true;

            chkRdrConfigPriDuressRelay.AutoSize = true;
            chkRdrConfigPriDuressRelay.Location = new System.Drawing.Point(267, 120);
            chkRdrConfigPriDuressRelay.Name = "chkRdrConfigPriDuressRelay";
            chkRdrConfigPriDuressRelay.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriDuressRelay.TabIndex = 321;
            chkRdrConfigPriDuressRelay.Text = "Yes";
            chkRdrConfigPriDuressRelay.UseVisualStyleBackColor = true;

            chkRdrConfigPriOpenTooLongRelay.AutoSize = true;
            chkRdrConfigPriOpenTooLongRelay.Location = new System.Drawing.Point(267, 93);
            chkRdrConfigPriOpenTooLongRelay.Name = "chkRdrConfigPriOpenTooLongRelay";
            chkRdrConfigPriOpenTooLongRelay.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriOpenTooLongRelay.TabIndex = 320;
            chkRdrConfigPriOpenTooLongRelay.Text = "Yes";
            chkRdrConfigPriOpenTooLongRelay.UseVisualStyleBackColor = true;

            chkRdrConfigPriForcedDoorRelay.AutoSize = true;
            chkRdrConfigPriForcedDoorRelay.Location = new System.Drawing.Point(267, 66);
            chkRdrConfigPriForcedDoorRelay.Name = "chkRdrConfigPriForcedDoorRelay";
            chkRdrConfigPriForcedDoorRelay.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriForcedDoorRelay.TabIndex = 319;
            chkRdrConfigPriForcedDoorRelay.Text = "Yes";
            chkRdrConfigPriForcedDoorRelay.UseVisualStyleBackColor = true;

            label214.Location = new System.Drawing.Point(264, 15);
            label214.Name = "label214";
            label214.Size = new System.Drawing.Size(59, 47);
            label214.TabIndex = 318;
            label214.Text = "Actice Console Relay";

            chkRdrConfigPriOtherDeniedResp.AutoSize = true;
            chkRdrConfigPriOtherDeniedResp.Location = new System.Drawing.Point(202, 222);
            chkRdrConfigPriOtherDeniedResp.Name = "chkRdrConfigPriOtherDeniedResp";
            chkRdrConfigPriOtherDeniedResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriOtherDeniedResp.TabIndex = 317;
            chkRdrConfigPriOtherDeniedResp.Text = "Yes";
            chkRdrConfigPriOtherDeniedResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriAPBViolateResp.AutoSize = true;
            chkRdrConfigPriAPBViolateResp.Location = new System.Drawing.Point(202, 196);
            chkRdrConfigPriAPBViolateResp.Name = "chkRdrConfigPriAPBViolateResp";
            chkRdrConfigPriAPBViolateResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriAPBViolateResp.TabIndex = 316;
            chkRdrConfigPriAPBViolateResp.Text = "Yes";
            chkRdrConfigPriAPBViolateResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriValidBadgeResp.AutoSize = true;
            chkRdrConfigPriValidBadgeResp.Location = new System.Drawing.Point(202, 170);
            chkRdrConfigPriValidBadgeResp.Name = "chkRdrConfigPriValidBadgeResp";
            chkRdrConfigPriValidBadgeResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriValidBadgeResp.TabIndex = 315;
            chkRdrConfigPriValidBadgeResp.Text = "Yes";
            chkRdrConfigPriValidBadgeResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriTrackBadgeResp.AutoSize = true;
            chkRdrConfigPriTrackBadgeResp.Location = new System.Drawing.Point(202, 144);
            chkRdrConfigPriTrackBadgeResp.Name = "chkRdrConfigPriTrackBadgeResp";
            chkRdrConfigPriTrackBadgeResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriTrackBadgeResp.TabIndex = 314;
            chkRdrConfigPriTrackBadgeResp.Text = "Yes";
            chkRdrConfigPriTrackBadgeResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriDuressResp.AutoSize = true;
            chkRdrConfigPriDuressResp.Location = new System.Drawing.Point(202, 120);
            chkRdrConfigPriDuressResp.Name = "chkRdrConfigPriDuressResp";
            chkRdrConfigPriDuressResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriDuressResp.TabIndex = 313;
            chkRdrConfigPriDuressResp.Text = "Yes";
            chkRdrConfigPriDuressResp.UseVisualStyleBackColor = true;

            chkRdrConfigPriOpenTooLongResp.AutoSize = true;
            chkRdrConfigPriOpenTooLongResp.Location = new System.Drawing.Point(202, 93);
            chkRdrConfigPriOpenTooLongResp.Name = "chkRdrConfigPriOpenTooLongResp";
            chkRdrConfigPriOpenTooLongResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriOpenTooLongResp.TabIndex = 312;
            chkRdrConfigPriOpenTooLongResp.Text = "Yes";
            chkRdrConfigPriOpenTooLongResp.UseVisualStyleBackColor = true;

            label213.Location = new System.Drawing.Point(199, 15);
            label213.Name = "label213";
            label213.Size = new System.Drawing.Size(59, 47);
            label213.TabIndex = 311;
            label213.Text = "Alert Response Required";

            label212.AutoSize = true;
            label212.Location = new System.Drawing.Point(125, 15);
            label212.Name = "label212";
            label212.Size = new System.Drawing.Size(38, 13);
            label212.TabIndex = 310;
            label212.Text = "Priority";

            chkRdrConfigPriForcedDoorResp.AutoSize = true;
            chkRdrConfigPriForcedDoorResp.Location = new System.Drawing.Point(202, 66);
            chkRdrConfigPriForcedDoorResp.Name = "chkRdrConfigPriForcedDoorResp";
            chkRdrConfigPriForcedDoorResp.Size = new System.Drawing.Size(44, 17);
            chkRdrConfigPriForcedDoorResp.TabIndex = 309;
            chkRdrConfigPriForcedDoorResp.Text = "Yes";
            chkRdrConfigPriForcedDoorResp.UseVisualStyleBackColor = true;

            numRdrConfigPriOtherDenied.Location = new System.Drawing.Point(116, 221);
            numRdrConfigPriOtherDenied.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriOtherDenied.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriOtherDenied.Name = "numRdrConfigPriOtherDenied";
            numRdrConfigPriOtherDenied.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriOtherDenied.TabIndex = 308;
            numRdrConfigPriOtherDenied.Value = new decimal(new int[] {1, 0, 0, 0});

            label211.AutoSize = true;
            label211.Location = new System.Drawing.Point(21, 223);
            label211.Name = "label211";
            label211.Size = new System.Drawing.Size(73, 13);
            label211.TabIndex = 307;
            label211.Text = "Other Denied:";

            numRdrConfigPriAPBViolate.Location = new System.Drawing.Point(116, 195);
            numRdrConfigPriAPBViolate.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriAPBViolate.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriAPBViolate.Name = "numRdrConfigPriAPBViolate";
            numRdrConfigPriAPBViolate.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriAPBViolate.TabIndex = 306;
            numRdrConfigPriAPBViolate.Value = new decimal(new int[] {1, 0, 0, 0});

            label210.AutoSize = true;
            label210.Location = new System.Drawing.Point(21, 197);
            label210.Name = "label210";
            label210.Size = new System.Drawing.Size(66, 13);
            label210.TabIndex = 305;
            label210.Text = "APB Violate:";

            numRdrConfigPriValidBadge.Location = new System.Drawing.Point(116, 169);
            numRdrConfigPriValidBadge.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriValidBadge.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriValidBadge.Name = "numRdrConfigPriValidBadge";
            numRdrConfigPriValidBadge.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriValidBadge.TabIndex = 304;
            numRdrConfigPriValidBadge.Value = new decimal(new int[] {1, 0, 0, 0});

            label209.AutoSize = true;
            label209.Location = new System.Drawing.Point(21, 171);
            label209.Name = "label209";
            label209.Size = new System.Drawing.Size(65, 13);
            label209.TabIndex = 303;
            label209.Text = "Void Badge:";

            numRdrConfigPriTrackBadge.Location = new System.Drawing.Point(116, 143);
            numRdrConfigPriTrackBadge.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriTrackBadge.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriTrackBadge.Name = "numRdrConfigPriTrackBadge";
            numRdrConfigPriTrackBadge.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriTrackBadge.TabIndex = 302;
            numRdrConfigPriTrackBadge.Value = new decimal(new int[] {1, 0, 0, 0});

            label208.AutoSize = true;
            label208.Location = new System.Drawing.Point(21, 145);
            label208.Name = "label208";
            label208.Size = new System.Drawing.Size(84, 13);
            label208.TabIndex = 301;
            label208.Text = "Tracked Badge:";

            numRdrConfigPriDuress.Location = new System.Drawing.Point(116, 117);
            numRdrConfigPriDuress.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriDuress.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriDuress.Name = "numRdrConfigPriDuress";
            numRdrConfigPriDuress.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriDuress.TabIndex = 300;
            numRdrConfigPriDuress.Value = new decimal(new int[] {1, 0, 0, 0});

            label207.AutoSize = true;
            label207.Location = new System.Drawing.Point(21, 119);
            label207.Name = "label207";
            label207.Size = new System.Drawing.Size(43, 13);
            label207.TabIndex = 299;
            label207.Text = "Duress:";

            numRdrConfigPriOpenTooLong.Location = new System.Drawing.Point(116, 91);
            numRdrConfigPriOpenTooLong.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriOpenTooLong.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriOpenTooLong.Name = "numRdrConfigPriOpenTooLong";
            numRdrConfigPriOpenTooLong.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriOpenTooLong.TabIndex = 298;
            numRdrConfigPriOpenTooLong.Value = new decimal(new int[] {1, 0, 0, 0});

            label206.AutoSize = true;
            label206.Location = new System.Drawing.Point(21, 93);
            label206.Name = "label206";
            label206.Size = new System.Drawing.Size(85, 13);
            label206.TabIndex = 297;
            label206.Text = "Open Too Long:";

            numRdrConfigPriForcedDoor.Location = new System.Drawing.Point(116, 65);
            numRdrConfigPriForcedDoor.Maximum = new decimal(new int[] {2700, 0, 0, 0});
            numRdrConfigPriForcedDoor.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numRdrConfigPriForcedDoor.Name = "numRdrConfigPriForcedDoor";
            numRdrConfigPriForcedDoor.Size = new System.Drawing.Size(67, 20);
            numRdrConfigPriForcedDoor.TabIndex = 296;
            numRdrConfigPriForcedDoor.Value = new decimal(new int[] {1, 0, 0, 0});

            label205.AutoSize = true;
            label205.Location = new System.Drawing.Point(21, 67);
            label205.Name = "label205";
            label205.Size = new System.Drawing.Size(69, 13);
            label205.TabIndex = 247;
            label205.Text = "Forced Door:";

            lblRdrConfigOperation.AutoSize = true;
            lblRdrConfigOperation.Location = new System.Drawing.Point(30, 15);
            lblRdrConfigOperation.Name = "lblRdrConfigOperation";
            lblRdrConfigOperation.Size = new System.Drawing.Size(56, 13);
            lblRdrConfigOperation.TabIndex = 247;
            lblRdrConfigOperation.Text = "Operation:";

            cboRdrConfigOperation.FormattingEnabled = true;
            cboRdrConfigOperation.Items.AddRange(new object[] {"Insert", "Delete", "Update"});
            cboRdrConfigOperation.Location = new System.Drawing.Point(132, 12);
            cboRdrConfigOperation.Name = "cboRdrConfigOperation";
            cboRdrConfigOperation.Size = new System.Drawing.Size(305, 21);
            cboRdrConfigOperation.TabIndex = 246;

            tpLockdownAreasOperation.Controls.Add(this.chkLockdownUseReader);
            tpLockdownAreasOperation.Controls.Add(this.label158);
            tpLockdownAreasOperation.Controls.Add(this.cboLockdownAreaReader);
            tpLockdownAreasOperation.Controls.Add(this.lblLockdownAreaPanel);
            tpLockdownAreasOperation.Controls.Add(this.cboLockdownAreaPanel);
            tpLockdownAreasOperation.Controls.Add(this.numLockdownAreasNo);
            tpLockdownAreasOperation.Controls.Add(this.label159);
            tpLockdownAreasOperation.Controls.Add(this.txtLockdownAreaName);
            tpLockdownAreasOperation.Controls.Add(this.lblLockdownAreasName);
            tpLockdownAreasOperation.Controls.Add(this.lblLockdownOperation);
            tpLockdownAreasOperation.Controls.Add(this.cboLockdownOperation);
            tpLockdownAreasOperation.Location = new System.Drawing.Point(4, 22);
            tpLockdownAreasOperation.Name = "tpLockdownAreasOperation";
            tpLockdownAreasOperation.Size = new System.Drawing.Size(735, 362);
            tpLockdownAreasOperation.TabIndex = 45;
            tpLockdownAreasOperation.Text = "Lockdown Areas Operation";
            tpLockdownAreasOperation.UseVisualStyleBackColor = true;

            chkLockdownUseReader.AutoSize = true;
            chkLockdownUseReader.Location = new System.Drawing.Point(164, 168);
            chkLockdownUseReader.Name = "chkLockdownUseReader";
            chkLockdownUseReader.Size = new System.Drawing.Size(83, 17);
            chkLockdownUseReader.TabIndex = 134;
            chkLockdownUseReader.Text = "Use Reader";
            chkLockdownUseReader.UseVisualStyleBackColor = true;

            label158.AutoSize = true;
            label158.Location = new System.Drawing.Point(37, 143);
            label158.Name = "label158";
            label158.Size = new System.Drawing.Size(45, 13);
            label158.TabIndex = 133;
            label158.Text = "Reader:";

            cboLockdownAreaReader.FormattingEnabled = true;
            cboLockdownAreaReader.Location = new System.Drawing.Point(164, 140);
            cboLockdownAreaReader.Name = "cboLockdownAreaReader";
            cboLockdownAreaReader.Size = new System.Drawing.Size(294, 21);
            cboLockdownAreaReader.TabIndex = 132;

            lblLockdownAreaPanel.AutoSize = true;
            lblLockdownAreaPanel.Location = new System.Drawing.Point(37, 116);
            lblLockdownAreaPanel.Name = "lblLockdownAreaPanel";
            lblLockdownAreaPanel.Size = new System.Drawing.Size(37, 13);
            lblLockdownAreaPanel.TabIndex = 131;
            lblLockdownAreaPanel.Text = "Panel:";

            cboLockdownAreaPanel.FormattingEnabled = true;
            cboLockdownAreaPanel.Location = new System.Drawing.Point(164, 113);
            cboLockdownAreaPanel.Name = "cboLockdownAreaPanel";
            cboLockdownAreaPanel.Size = new System.Drawing.Size(294, 21);
            cboLockdownAreaPanel.TabIndex = 130;
            cboLockdownAreaPanel.SelectedIndexChanged += new System.EventHandler(this.cboLockdownAreaPanel_SelectedIndexChanged);

            numLockdownAreasNo.Location = new System.Drawing.Point(164, 73);
            numLockdownAreasNo.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numLockdownAreasNo.Name = "numLockdownAreasNo";
            numLockdownAreasNo.Size = new System.Drawing.Size(88, 20);
            numLockdownAreasNo.TabIndex = 128;
            numLockdownAreasNo.Value = new decimal(new int[] {1, 0, 0, 0});

            label159.AutoSize = true;
            label159.Location = new System.Drawing.Point(37, 75);
            label159.Name = "label159";
            label159.Size = new System.Drawing.Size(52, 13);
            label159.TabIndex = 129;
            label159.Text = "Area No.:";

            txtLockdownAreaName.Location = new System.Drawing.Point(164, 47);
            txtLockdownAreaName.Name = "txtLockdownAreaName";
            txtLockdownAreaName.Size = new System.Drawing.Size(256, 20);
            txtLockdownAreaName.TabIndex = 127;

            lblLockdownAreasName.AutoSize = true;
            lblLockdownAreasName.Location = new System.Drawing.Point(37, 50);
            lblLockdownAreasName.Name = "lblLockdownAreasName";
            lblLockdownAreasName.Size = new System.Drawing.Size(121, 13);
            lblLockdownAreasName.TabIndex = 126;
            lblLockdownAreasName.Text = "Lockdown Areas Name:";

            lblLockdownOperation.AutoSize = true;
            lblLockdownOperation.Location = new System.Drawing.Point(37, 210);
            lblLockdownOperation.Name = "lblLockdownOperation";
            lblLockdownOperation.Size = new System.Drawing.Size(56, 13);
            lblLockdownOperation.TabIndex = 124;
            lblLockdownOperation.Text = "Operation:";

            cboLockdownOperation.FormattingEnabled = true;
            cboLockdownOperation.Items.AddRange(new object[] {"Insert", "Delete", "Update"});
            cboLockdownOperation.Location = new System.Drawing.Point(164, 210);
            cboLockdownOperation.Name = "cboLockdownOperation";
            cboLockdownOperation.Size = new System.Drawing.Size(294, 21);
            cboLockdownOperation.TabIndex = 123;

            tpThreatLevelOperation.Controls.Add(this.lblTypeOfControl);
            tpThreatLevelOperation.Controls.Add(this.gbTypeOfControl);
            tpThreatLevelOperation.Controls.Add(this.lblLockdownTLM);
            tpThreatLevelOperation.Controls.Add(this.cboLockdownAreaTLM);
            tpThreatLevelOperation.Controls.Add(this.txtCategoryNameTLM);
            tpThreatLevelOperation.Controls.Add(this.chkAssignedCatTLM);
            tpThreatLevelOperation.Controls.Add(this.lblCategoryNameTLM);
            tpThreatLevelOperation.Controls.Add(this.lblCategoryNoTLM);
            tpThreatLevelOperation.Controls.Add(this.cboCategoryNoTLM);
            tpThreatLevelOperation.Controls.Add(this.numThreatLevelNo);
            tpThreatLevelOperation.Controls.Add(this.lblAreaNo);
            tpThreatLevelOperation.Controls.Add(this.txtThreatLevelName);
            tpThreatLevelOperation.Controls.Add(this.lblThreatLevelName);
            tpThreatLevelOperation.Controls.Add(this.lblThreatLevelOperation);
            tpThreatLevelOperation.Controls.Add(this.cboThreatLevelOperation);
            tpThreatLevelOperation.Location = new System.Drawing.Point(4, 22);
            tpThreatLevelOperation.Name = "tpThreatLevelOperation";
            tpThreatLevelOperation.Size = new System.Drawing.Size(735, 362);
            tpThreatLevelOperation.TabIndex = 46;
            tpThreatLevelOperation.Text = "Threat Level Operation";
            tpThreatLevelOperation.UseVisualStyleBackColor = true;

            lblTypeOfControl.AutoSize = true;
            lblTypeOfControl.Location = new System.Drawing.Point(86, 126);
            lblTypeOfControl.Name = "lblTypeOfControl";
            lblTypeOfControl.Size = new System.Drawing.Size(84, 13);
            lblTypeOfControl.TabIndex = 150;
            lblTypeOfControl.Text = "Type Of Control:";

            gbTypeOfControl.Controls.Add(this.radioDenyAccessTLM);
            gbTypeOfControl.Controls.Add(this.radioAllowAccessTLM);
            gbTypeOfControl.Location = new System.Drawing.Point(213, 112);
            gbTypeOfControl.Name = "gbTypeOfControl";
            gbTypeOfControl.Size = new System.Drawing.Size(246, 35);
            gbTypeOfControl.TabIndex = 149;
            gbTypeOfControl.TabStop = false;

            radioDenyAccessTLM.AutoSize = true;
            radioDenyAccessTLM.Location = new System.Drawing.Point(98, 12);
            radioDenyAccessTLM.Name = "radioDenyAccessTLM";
            radioDenyAccessTLM.Size = new System.Drawing.Size(88, 17);
            radioDenyAccessTLM.TabIndex = 1;
            radioDenyAccessTLM.Text = "Deny Access";
            radioDenyAccessTLM.UseVisualStyleBackColor = true;

            radioAllowAccessTLM.AutoSize = true;
            radioAllowAccessTLM.Checked = true;
            radioAllowAccessTLM.Location = new System.Drawing.Point(6, 12);
            radioAllowAccessTLM.Name = "radioAllowAccessTLM";
            radioAllowAccessTLM.Size = new System.Drawing.Size(88, 17);
            radioAllowAccessTLM.TabIndex = 0;
            radioAllowAccessTLM.TabStop = true;
            radioAllowAccessTLM.Text = "Allow Access";
            radioAllowAccessTLM.UseVisualStyleBackColor = true;

            lblLockdownTLM.AutoSize = true;
            lblLockdownTLM.Location = new System.Drawing.Point(86, 93);
            lblLockdownTLM.Name = "lblLockdownTLM";
            lblLockdownTLM.Size = new System.Drawing.Size(85, 13);
            lblLockdownTLM.TabIndex = 148;
            lblLockdownTLM.Text = "Lockdown Area:";

            cboLockdownAreaTLM.FormattingEnabled = true;
            cboLockdownAreaTLM.Location = new System.Drawing.Point(213, 90);
            cboLockdownAreaTLM.Name = "cboLockdownAreaTLM";
            cboLockdownAreaTLM.Size = new System.Drawing.Size(256, 21);
            cboLockdownAreaTLM.TabIndex = 147;

            txtCategoryNameTLM.Location = new System.Drawing.Point(213, 180);
            txtCategoryNameTLM.Name = "txtCategoryNameTLM";
            txtCategoryNameTLM.Size = new System.Drawing.Size(256, 20);
            txtCategoryNameTLM.TabIndex = 146;

            chkAssignedCatTLM.AutoSize = true;
            chkAssignedCatTLM.Location = new System.Drawing.Point(213, 208);
            chkAssignedCatTLM.Name = "chkAssignedCatTLM";
            chkAssignedCatTLM.Size = new System.Drawing.Size(69, 17);
            chkAssignedCatTLM.TabIndex = 145;
            chkAssignedCatTLM.Text = "Assigned";
            chkAssignedCatTLM.UseVisualStyleBackColor = true;

            lblCategoryNameTLM.AutoSize = true;
            lblCategoryNameTLM.Location = new System.Drawing.Point(86, 183);
            lblCategoryNameTLM.Name = "lblCategoryNameTLM";
            lblCategoryNameTLM.Size = new System.Drawing.Size(83, 13);
            lblCategoryNameTLM.TabIndex = 144;
            lblCategoryNameTLM.Text = "Category Name:";

            lblCategoryNoTLM.AutoSize = true;
            lblCategoryNoTLM.Location = new System.Drawing.Point(86, 156);
            lblCategoryNoTLM.Name = "lblCategoryNoTLM";
            lblCategoryNoTLM.Size = new System.Drawing.Size(72, 13);
            lblCategoryNoTLM.TabIndex = 142;
            lblCategoryNoTLM.Text = "Category No.:";

            cboCategoryNoTLM.FormattingEnabled = true;
            cboCategoryNoTLM.Location = new System.Drawing.Point(213, 153);
            cboCategoryNoTLM.Name = "cboCategoryNoTLM";
            cboCategoryNoTLM.Size = new System.Drawing.Size(256, 21);
            cboCategoryNoTLM.TabIndex = 141;
            cboCategoryNoTLM.SelectedIndexChanged += new System.EventHandler(this.cboCategoryNoTLM_SelectedIndexChanged);

            numThreatLevelNo.Location = new System.Drawing.Point(213, 64);
            numThreatLevelNo.Minimum = new decimal(new int[] {1, 0, 0, 0});
            numThreatLevelNo.Name = "numThreatLevelNo";
            numThreatLevelNo.Size = new System.Drawing.Size(88, 20);
            numThreatLevelNo.TabIndex = 139;
            numThreatLevelNo.Value = new decimal(new int[] {1, 0, 0, 0});

            lblAreaNo.AutoSize = true;
            lblAreaNo.Location = new System.Drawing.Point(86, 66);
            lblAreaNo.Name = "lblAreaNo";
            lblAreaNo.Size = new System.Drawing.Size(90, 13);
            lblAreaNo.TabIndex = 140;
            lblAreaNo.Text = "Threat Level No.:";

            txtThreatLevelName.Location = new System.Drawing.Point(213, 38);
            txtThreatLevelName.Name = "txtThreatLevelName";
            txtThreatLevelName.Size = new System.Drawing.Size(256, 20);
            txtThreatLevelName.TabIndex = 138;

            lblThreatLevelName.AutoSize = true;
            lblThreatLevelName.Location = new System.Drawing.Point(86, 41);
            lblThreatLevelName.Name = "lblThreatLevelName";
            lblThreatLevelName.Size = new System.Drawing.Size(101, 13);
            lblThreatLevelName.TabIndex = 137;
            lblThreatLevelName.Text = "Threat Level Name:";

            lblThreatLevelOperation.AutoSize = true;
            lblThreatLevelOperation.Location = new System.Drawing.Point(86, 255);
            lblThreatLevelOperation.Name = "lblThreatLevelOperation";
            lblThreatLevelOperation.Size = new System.Drawing.Size(56, 13);
            lblThreatLevelOperation.TabIndex = 136;
            lblThreatLevelOperation.Text = "Operation:";

            cboThreatLevelOperation.FormattingEnabled = true;
            cboThreatLevelOperation.Items.AddRange(new object[] {"Insert", "Delete", "Update"});
            cboThreatLevelOperation.Location = new System.Drawing.Point(213, 255);
            cboThreatLevelOperation.Name = "cboThreatLevelOperation";
            cboThreatLevelOperation.Size = new System.Drawing.Size(294, 21);
            cboThreatLevelOperation.TabIndex = 135;

            tpInputOperation.Controls.Add(this.cboInputOperation);
            tpInputOperation.Controls.Add(this.lblInputOprOperation);
            tpInputOperation.Controls.Add(this.chkInputOprEnabled);
            tpInputOperation.Controls.Add(this.txtInputOperationName);
            tpInputOperation.Controls.Add(this.lblInputOprInputName);
            tpInputOperation.Controls.Add(this.numInputOprNo);
            tpInputOperation.Controls.Add(this.lblInputOprInputNo);
            tpInputOperation.Controls.Add(this.cboInputOprPanel);
            tpInputOperation.Controls.Add(this.lblInputOprPanel);
            tpInputOperation.Location = new System.Drawing.Point(4, 22);
            tpInputOperation.Name = "tpInputOperation";
            tpInputOperation.Padding = new System.Windows.Forms.Padding(3);
            tpInputOperation.Size = new System.Drawing.Size(735, 362);
            tpInputOperation.TabIndex = 47;
            tpInputOperation.Text = "Input Operation";
            tpInputOperation.UseVisualStyleBackColor = true;

            cboInputOperation.FormattingEnabled = true;
            cboInputOperation.Items.AddRange(new object[] {"Insert Input", "Delete Input", "Update Input"});
            cboInputOperation.Location = new System.Drawing.Point(182, 183);
            cboInputOperation.Name = "cboInputOperation";
            cboInputOperation.Size = new System.Drawing.Size(221, 21);
            cboInputOperation.TabIndex = 8;

            lblInputOprOperation.AutoSize = true;
            lblInputOprOperation.Location = new System.Drawing.Point(92, 186);
            lblInputOprOperation.Name = "lblInputOprOperation";
            lblInputOprOperation.Size = new System.Drawing.Size(53, 13);
            lblInputOprOperation.TabIndex = 7;
            lblInputOprOperation.Text = "Operation";

            chkInputOprEnabled.AutoSize = true;
            chkInputOprEnabled.Location = new System.Drawing.Point(326, 101);
            chkInputOprEnabled.Name = "chkInputOprEnabled";
            chkInputOprEnabled.Size = new System.Drawing.Size(59, 17);
            chkInputOprEnabled.TabIndex = 6;
            chkInputOprEnabled.Text = "Enable";
            chkInputOprEnabled.UseVisualStyleBackColor = true;

            txtInputOperationName.Location = new System.Drawing.Point(182, 141);
            txtInputOperationName.Name = "txtInputOperationName";
            txtInputOperationName.Size = new System.Drawing.Size(221, 20);
            txtInputOperationName.TabIndex = 5;

            lblInputOprInputName.AutoSize = true;
            lblInputOprInputName.Location = new System.Drawing.Point(92, 144);
            lblInputOprInputName.Name = "lblInputOprInputName";
            lblInputOprInputName.Size = new System.Drawing.Size(62, 13);
            lblInputOprInputName.TabIndex = 4;
            lblInputOprInputName.Text = "Input Name";

            numInputOprNo.Location = new System.Drawing.Point(182, 98);
            numInputOprNo.Name = "numInputOprNo";
            numInputOprNo.Size = new System.Drawing.Size(120, 20);
            numInputOprNo.TabIndex = 3;

            lblInputOprInputNo.AutoSize = true;
            lblInputOprInputNo.Location = new System.Drawing.Point(92, 100);
            lblInputOprInputNo.Name = "lblInputOprInputNo";
            lblInputOprInputNo.Size = new System.Drawing.Size(48, 13);
            lblInputOprInputNo.TabIndex = 2;
            lblInputOprInputNo.Text = "Input No";

            cboInputOprPanel.FormattingEnabled = true;
            cboInputOprPanel.Location = new System.Drawing.Point(182, 52);
            cboInputOprPanel.Name = "cboInputOprPanel";
            cboInputOprPanel.Size = new System.Drawing.Size(221, 21);
            cboInputOprPanel.TabIndex = 1;

            lblInputOprPanel.AutoSize = true;
            lblInputOprPanel.Location = new System.Drawing.Point(92, 55);
            lblInputOprPanel.Name = "lblInputOprPanel";
            lblInputOprPanel.Size = new System.Drawing.Size(34, 13);
            lblInputOprPanel.TabIndex = 0;
            lblInputOprPanel.Text = "Panel";

            tpRelayOperation.Controls.Add(this.lblRelayOprSecons);
            tpRelayOperation.Controls.Add(this.numRelayOprEnergTime);
            tpRelayOperation.Controls.Add(this.lblRelayOprEnergizeTime);
            tpRelayOperation.Controls.Add(this.cboRelayOprOperation);
            tpRelayOperation.Controls.Add(this.label157);
            tpRelayOperation.Controls.Add(this.chkRelayOprEnable);
            tpRelayOperation.Controls.Add(this.txtRelayOprRelayName);
            tpRelayOperation.Controls.Add(this.lblRelayOprRelayName);
            tpRelayOperation.Controls.Add(this.numRelayOprNo);
            tpRelayOperation.Controls.Add(this.lblRelayOprRelayNo);
            tpRelayOperation.Controls.Add(this.cboRelayOprPanel);
            tpRelayOperation.Controls.Add(this.label162);
            tpRelayOperation.Location = new System.Drawing.Point(4, 22);
            tpRelayOperation.Name = "tpRelayOperation";
            tpRelayOperation.Padding = new System.Windows.Forms.Padding(3);
            tpRelayOperation.Size = new System.Drawing.Size(735, 362);
            tpRelayOperation.TabIndex = 48;
            tpRelayOperation.Text = "Relay Operation";
            tpRelayOperation.UseVisualStyleBackColor = true;

            lblRelayOprSecons.AutoSize = true;
            lblRelayOprSecons.Location = new System.Drawing.Point(328, 174);
            lblRelayOprSecons.Name = "lblRelayOprSecons";
            lblRelayOprSecons.Size = new System.Drawing.Size(55, 13);
            lblRelayOprSecons.TabIndex = 20;
            lblRelayOprSecons.Text = "Second(s)";

            numRelayOprEnergTime.Location = new System.Drawing.Point(187, 172);
            numRelayOprEnergTime.Name = "numRelayOprEnergTime";
            numRelayOprEnergTime.Size = new System.Drawing.Size(120, 20);
            numRelayOprEnergTime.TabIndex = 19;

            lblRelayOprEnergizeTime.AutoSize = true;
            lblRelayOprEnergizeTime.Location = new System.Drawing.Point(100, 172);
            lblRelayOprEnergizeTime.Name = "lblRelayOprEnergizeTime";
            lblRelayOprEnergizeTime.Size = new System.Drawing.Size(74, 13);
            lblRelayOprEnergizeTime.TabIndex = 18;
            lblRelayOprEnergizeTime.Text = "Energize Time";

            cboRelayOprOperation.FormattingEnabled = true;
            cboRelayOprOperation.Items.AddRange(new object[] {"Insert Relay", "Delete Relay", "Update Relay"});
            cboRelayOprOperation.Location = new System.Drawing.Point(187, 209);
            cboRelayOprOperation.Name = "cboRelayOprOperation";
            cboRelayOprOperation.Size = new System.Drawing.Size(221, 21);
            cboRelayOprOperation.TabIndex = 17;

            label157.AutoSize = true;
            label157.Location = new System.Drawing.Point(97, 212);
            label157.Name = "label157";
            label157.Size = new System.Drawing.Size(53, 13);
            label157.TabIndex = 16;
            label157.Text = "Operation";

            chkRelayOprEnable.AutoSize = true;
            chkRelayOprEnable.Location = new System.Drawing.Point(331, 93);
            chkRelayOprEnable.Name = "chkRelayOprEnable";
            chkRelayOprEnable.Size = new System.Drawing.Size(59, 17);
            chkRelayOprEnable.TabIndex = 15;
            chkRelayOprEnable.Text = "Enable";
            chkRelayOprEnable.UseVisualStyleBackColor = true;

            txtRelayOprRelayName.Location = new System.Drawing.Point(187, 133);
            txtRelayOprRelayName.Name = "txtRelayOprRelayName";
            txtRelayOprRelayName.Size = new System.Drawing.Size(221, 20);
            txtRelayOprRelayName.TabIndex = 14;

            lblRelayOprRelayName.AutoSize = true;
            lblRelayOprRelayName.Location = new System.Drawing.Point(97, 136);
            lblRelayOprRelayName.Name = "lblRelayOprRelayName";
            lblRelayOprRelayName.Size = new System.Drawing.Size(65, 13);
            lblRelayOprRelayName.TabIndex = 13;
            lblRelayOprRelayName.Text = "Relay Name";

            numRelayOprNo.Location = new System.Drawing.Point(187, 90);
            numRelayOprNo.Name = "numRelayOprNo";
            numRelayOprNo.Size = new System.Drawing.Size(120, 20);
            numRelayOprNo.TabIndex = 12;

            lblRelayOprRelayNo.AutoSize = true;
            lblRelayOprRelayNo.Location = new System.Drawing.Point(97, 92);
            lblRelayOprRelayNo.Name = "lblRelayOprRelayNo";
            lblRelayOprRelayNo.Size = new System.Drawing.Size(51, 13);
            lblRelayOprRelayNo.TabIndex = 11;
            lblRelayOprRelayNo.Text = "Relay No";

            cboRelayOprPanel.FormattingEnabled = true;
            cboRelayOprPanel.Location = new System.Drawing.Point(187, 44);
            cboRelayOprPanel.Name = "cboRelayOprPanel";
            cboRelayOprPanel.Size = new System.Drawing.Size(221, 21);
            cboRelayOprPanel.TabIndex = 10;

            label162.AutoSize = true;
            label162.Location = new System.Drawing.Point(97, 47);
            label162.Name = "label162";
            label162.Size = new System.Drawing.Size(34, 13);
            label162.TabIndex = 9;
            label162.Text = "Panel";

            tpTELRATIXPanelOperation.Controls.Add(this.txtTelratixPanelName);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixPanelName);
            tpTELRATIXPanelOperation.Controls.Add(this.numTelratixPanelNo);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixPanelNo);
            tpTELRATIXPanelOperation.Controls.Add(this.cboTelratixPanelOperation);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixPanelOperation);
            tpTELRATIXPanelOperation.Controls.Add(this.txtTelratixNetAddress);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixNetAddress);
            tpTELRATIXPanelOperation.Controls.Add(this.cboTelratixConnType);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixConntype);
            tpTELRATIXPanelOperation.Controls.Add(this.cboTelratixWorkstation);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixWorkstation);
            tpTELRATIXPanelOperation.Controls.Add(this.txtTelratixSecurityCode);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixSecurityCode);
            tpTELRATIXPanelOperation.Controls.Add(this.chkTelratixPanelEnable);
            tpTELRATIXPanelOperation.Controls.Add(this.cboTelratixPanelType);
            tpTELRATIXPanelOperation.Controls.Add(this.lblTelratixPanelType);
            tpTELRATIXPanelOperation.Location = new System.Drawing.Point(4, 22);
            tpTELRATIXPanelOperation.Name = "tpTELRATIXPanelOperation";
            tpTELRATIXPanelOperation.Padding = new System.Windows.Forms.Padding(3);
            tpTELRATIXPanelOperation.Size = new System.Drawing.Size(735, 362);
            tpTELRATIXPanelOperation.TabIndex = 49;
            tpTELRATIXPanelOperation.Text = "TELRATIX Panel";
            tpTELRATIXPanelOperation.UseVisualStyleBackColor = true;

            txtTelratixPanelName.Location = new System.Drawing.Point(212, 66);
            txtTelratixPanelName.Name = "txtTelratixPanelName";
            txtTelratixPanelName.Size = new System.Drawing.Size(171, 20);
            txtTelratixPanelName.TabIndex = 48;

            lblTelratixPanelName.AutoSize = true;
            lblTelratixPanelName.Location = new System.Drawing.Point(78, 69);
            lblTelratixPanelName.Name = "lblTelratixPanelName";
            lblTelratixPanelName.Size = new System.Drawing.Size(65, 13);
            lblTelratixPanelName.TabIndex = 47;
            lblTelratixPanelName.Text = "Panel Name";

            numTelratixPanelNo.Location = new System.Drawing.Point(212, 98);
            numTelratixPanelNo.Name = "numTelratixPanelNo";
            numTelratixPanelNo.Size = new System.Drawing.Size(120, 20);
            numTelratixPanelNo.TabIndex = 46;

            lblTelratixPanelNo.AutoSize = true;
            lblTelratixPanelNo.Location = new System.Drawing.Point(81, 100);
            lblTelratixPanelNo.Name = "lblTelratixPanelNo";
            lblTelratixPanelNo.Size = new System.Drawing.Size(48, 13);
            lblTelratixPanelNo.TabIndex = 45;
            lblTelratixPanelNo.Text = "PanelNo";

            cboTelratixPanelOperation.FormattingEnabled = true;
            cboTelratixPanelOperation.Items.AddRange(new object[]
                {"Insert TELRATIX Panel", "Delete TELRATIX Panel", "Update TELRATIX Panel"});
            cboTelratixPanelOperation.Location = new System.Drawing.Point(212, 284);
            cboTelratixPanelOperation.Name = "cboTelratixPanelOperation";
            cboTelratixPanelOperation.Size = new System.Drawing.Size(171, 21);
            cboTelratixPanelOperation.TabIndex = 44;

            lblTelratixPanelOperation.AutoSize = true;
            lblTelratixPanelOperation.Location = new System.Drawing.Point(78, 287);
            lblTelratixPanelOperation.Name = "lblTelratixPanelOperation";
            lblTelratixPanelOperation.Size = new System.Drawing.Size(53, 13);
            lblTelratixPanelOperation.TabIndex = 43;
            lblTelratixPanelOperation.Text = "Operation";

            txtTelratixNetAddress.Location = new System.Drawing.Point(212, 248);
            txtTelratixNetAddress.Name = "txtTelratixNetAddress";
            txtTelratixNetAddress.Size = new System.Drawing.Size(171, 20);
            txtTelratixNetAddress.TabIndex = 42;

            lblTelratixNetAddress.AutoSize = true;
            lblTelratixNetAddress.Location = new System.Drawing.Point(78, 251);
            lblTelratixNetAddress.Name = "lblTelratixNetAddress";
            lblTelratixNetAddress.Size = new System.Drawing.Size(88, 13);
            lblTelratixNetAddress.TabIndex = 41;
            lblTelratixNetAddress.Text = "Network Address";

            cboTelratixConnType.FormattingEnabled = true;
            cboTelratixConnType.Items.AddRange(new object[] {"Serial", "Net.Link", "ZRemote"});
            cboTelratixConnType.Location = new System.Drawing.Point(212, 209);
            cboTelratixConnType.Name = "cboTelratixConnType";
            cboTelratixConnType.Size = new System.Drawing.Size(171, 21);
            cboTelratixConnType.TabIndex = 40;

            lblTelratixConntype.AutoSize = true;
            lblTelratixConntype.Location = new System.Drawing.Point(78, 212);
            lblTelratixConntype.Name = "lblTelratixConntype";
            lblTelratixConntype.Size = new System.Drawing.Size(88, 13);
            lblTelratixConntype.TabIndex = 39;
            lblTelratixConntype.Text = "Connection Type";

            cboTelratixWorkstation.FormattingEnabled = true;
            cboTelratixWorkstation.Location = new System.Drawing.Point(212, 170);
            cboTelratixWorkstation.Name = "cboTelratixWorkstation";
            cboTelratixWorkstation.Size = new System.Drawing.Size(171, 21);
            cboTelratixWorkstation.TabIndex = 38;

            lblTelratixWorkstation.AutoSize = true;
            lblTelratixWorkstation.Location = new System.Drawing.Point(78, 173);
            lblTelratixWorkstation.Name = "lblTelratixWorkstation";
            lblTelratixWorkstation.Size = new System.Drawing.Size(64, 13);
            lblTelratixWorkstation.TabIndex = 37;
            lblTelratixWorkstation.Text = "Workstation";

            txtTelratixSecurityCode.Location = new System.Drawing.Point(212, 134);
            txtTelratixSecurityCode.Name = "txtTelratixSecurityCode";
            txtTelratixSecurityCode.Size = new System.Drawing.Size(171, 20);
            txtTelratixSecurityCode.TabIndex = 36;

            lblTelratixSecurityCode.AutoSize = true;
            lblTelratixSecurityCode.Location = new System.Drawing.Point(78, 137);
            lblTelratixSecurityCode.Name = "lblTelratixSecurityCode";
            lblTelratixSecurityCode.Size = new System.Drawing.Size(73, 13);
            lblTelratixSecurityCode.TabIndex = 35;
            lblTelratixSecurityCode.Text = "Security Code";

            chkTelratixPanelEnable.AutoSize = true;
            chkTelratixPanelEnable.Location = new System.Drawing.Point(352, 101);
            chkTelratixPanelEnable.Name = "chkTelratixPanelEnable";
            chkTelratixPanelEnable.Size = new System.Drawing.Size(65, 17);
            chkTelratixPanelEnable.TabIndex = 34;
            chkTelratixPanelEnable.Text = "Enabled";
            chkTelratixPanelEnable.UseVisualStyleBackColor = true;

            cboTelratixPanelType.FormattingEnabled = true;
            cboTelratixPanelType.Location = new System.Drawing.Point(212, 28);
            cboTelratixPanelType.Name = "cboTelratixPanelType";
            cboTelratixPanelType.Size = new System.Drawing.Size(171, 21);
            cboTelratixPanelType.TabIndex = 31;

            lblTelratixPanelType.AutoSize = true;
            lblTelratixPanelType.Location = new System.Drawing.Point(78, 36);
            lblTelratixPanelType.Name = "lblTelratixPanelType";
            lblTelratixPanelType.Size = new System.Drawing.Size(61, 13);
            lblTelratixPanelType.TabIndex = 30;
            lblTelratixPanelType.Text = "Panel Type";

            tpAPBAreasConfiguration.Controls.Add(this.gbLinkOnCountDecrease);
            tpAPBAreasConfiguration.Controls.Add(this.lblLinkOnCountDecrease);
            tpAPBAreasConfiguration.Controls.Add(this.gbLinkOnCountIncrease);
            tpAPBAreasConfiguration.Controls.Add(this.lblLinkOnCountIncrease);
            tpAPBAreasConfiguration.Controls.Add(this.lblActiveIOLinkProgram);
            tpAPBAreasConfiguration.Controls.Add(this.lblApbFirstInControlType);
            tpAPBAreasConfiguration.Controls.Add(this.gbActiveIOLinkProgram);
            tpAPBAreasConfiguration.Controls.Add(this.gbApbFirstIn);
            tpAPBAreasConfiguration.Controls.Add(this.chkAlertOnFirstInLastOutCount);
            tpAPBAreasConfiguration.Controls.Add(this.numAPBAreaNo);
            tpAPBAreasConfiguration.Controls.Add(this.lblApbAreaNo);
            tpAPBAreasConfiguration.Controls.Add(this.txtApbAreaName);
            tpAPBAreasConfiguration.Controls.Add(this.lblApbAreaName);
            tpAPBAreasConfiguration.Controls.Add(this.lblApbAreaConfigOperation);
            tpAPBAreasConfiguration.Controls.Add(this.cboApbAreaConfigOperation);
            tpAPBAreasConfiguration.Location = new System.Drawing.Point(4, 22);
            tpAPBAreasConfiguration.Name = "tpAPBAreasConfiguration";
            tpAPBAreasConfiguration.Size = new System.Drawing.Size(735, 362);
            tpAPBAreasConfiguration.TabIndex = 50;
            tpAPBAreasConfiguration.Text = "APB Areas Configuration";
            tpAPBAreasConfiguration.UseVisualStyleBackColor = true;

            gbLinkOnCountDecrease.Controls.Add(this.numNoOfOccupantsDecrease);
            gbLinkOnCountDecrease.Controls.Add(this.lblLinProgramDecrease);
            gbLinkOnCountDecrease.Controls.Add(this.cboLinkProgramDecrease);
            gbLinkOnCountDecrease.Controls.Add(this.lblNoOfOccupantsDecrease);
            gbLinkOnCountDecrease.Location = new System.Drawing.Point(164, 241);
            gbLinkOnCountDecrease.Name = "gbLinkOnCountDecrease";
            gbLinkOnCountDecrease.Size = new System.Drawing.Size(381, 62);
            gbLinkOnCountDecrease.TabIndex = 204;
            gbLinkOnCountDecrease.TabStop = false;

            numNoOfOccupantsDecrease.Location = new System.Drawing.Point(126, 10);
            numNoOfOccupantsDecrease.Maximum = new decimal(new int[] {9999, 0, 0, 0});
            numNoOfOccupantsDecrease.Name = "numNoOfOccupantsDecrease";
            numNoOfOccupantsDecrease.Size = new System.Drawing.Size(117, 20);
            numNoOfOccupantsDecrease.TabIndex = 180;

            lblLinProgramDecrease.AutoSize = true;
            lblLinProgramDecrease.Location = new System.Drawing.Point(5, 38);
            lblLinProgramDecrease.Name = "lblLinProgramDecrease";
            lblLinProgramDecrease.Size = new System.Drawing.Size(72, 13);
            lblLinProgramDecrease.TabIndex = 169;
            lblLinProgramDecrease.Text = "Link Program:";

            cboLinkProgramDecrease.FormattingEnabled = true;
            cboLinkProgramDecrease.Location = new System.Drawing.Point(126, 35);
            cboLinkProgramDecrease.Name = "cboLinkProgramDecrease";
            cboLinkProgramDecrease.Size = new System.Drawing.Size(242, 21);
            cboLinkProgramDecrease.TabIndex = 168;

            lblNoOfOccupantsDecrease.AutoSize = true;
            lblNoOfOccupantsDecrease.Location = new System.Drawing.Point(6, 13);
            lblNoOfOccupantsDecrease.Name = "lblNoOfOccupantsDecrease";
            lblNoOfOccupantsDecrease.Size = new System.Drawing.Size(93, 13);
            lblNoOfOccupantsDecrease.TabIndex = 163;
            lblNoOfOccupantsDecrease.Text = "No Of Occupants:";

            lblLinkOnCountDecrease.Location = new System.Drawing.Point(37, 253);
            lblLinkOnCountDecrease.Name = "lblLinkOnCountDecrease";
            lblLinkOnCountDecrease.Size = new System.Drawing.Size(87, 35);
            lblLinkOnCountDecrease.TabIndex = 203;
            lblLinkOnCountDecrease.Text = "Link On Count Decrease:";

            gbLinkOnCountIncrease.Controls.Add(this.numNoOfOccupantsIncrease);
            gbLinkOnCountIncrease.Controls.Add(this.lblLinProgramIncrease);
            gbLinkOnCountIncrease.Controls.Add(this.cboLinkProgramIncrease);
            gbLinkOnCountIncrease.Controls.Add(this.lblNoOfOccupantsIncrease);
            gbLinkOnCountIncrease.Location = new System.Drawing.Point(164, 177);
            gbLinkOnCountIncrease.Name = "gbLinkOnCountIncrease";
            gbLinkOnCountIncrease.Size = new System.Drawing.Size(381, 64);
            gbLinkOnCountIncrease.TabIndex = 202;
            gbLinkOnCountIncrease.TabStop = false;

            numNoOfOccupantsIncrease.Location = new System.Drawing.Point(126, 11);
            numNoOfOccupantsIncrease.Maximum = new decimal(new int[] {9999, 0, 0, 0});
            numNoOfOccupantsIncrease.Name = "numNoOfOccupantsIncrease";
            numNoOfOccupantsIncrease.Size = new System.Drawing.Size(118, 20);
            numNoOfOccupantsIncrease.TabIndex = 180;

            lblLinProgramIncrease.AutoSize = true;
            lblLinProgramIncrease.Location = new System.Drawing.Point(6, 40);
            lblLinProgramIncrease.Name = "lblLinProgramIncrease";
            lblLinProgramIncrease.Size = new System.Drawing.Size(72, 13);
            lblLinProgramIncrease.TabIndex = 169;
            lblLinProgramIncrease.Text = "Link Program:";

            cboLinkProgramIncrease.FormattingEnabled = true;
            cboLinkProgramIncrease.Location = new System.Drawing.Point(126, 37);
            cboLinkProgramIncrease.Name = "cboLinkProgramIncrease";
            cboLinkProgramIncrease.Size = new System.Drawing.Size(243, 21);
            cboLinkProgramIncrease.TabIndex = 168;

            lblNoOfOccupantsIncrease.AutoSize = true;
            lblNoOfOccupantsIncrease.Location = new System.Drawing.Point(6, 14);
            lblNoOfOccupantsIncrease.Name = "lblNoOfOccupantsIncrease";
            lblNoOfOccupantsIncrease.Size = new System.Drawing.Size(93, 13);
            lblNoOfOccupantsIncrease.TabIndex = 163;
            lblNoOfOccupantsIncrease.Text = "No Of Occupants:";

            lblLinkOnCountIncrease.Location = new System.Drawing.Point(37, 191);
            lblLinkOnCountIncrease.Name = "lblLinkOnCountIncrease";
            lblLinkOnCountIncrease.Size = new System.Drawing.Size(87, 35);
            lblLinkOnCountIncrease.TabIndex = 201;
            lblLinkOnCountIncrease.Text = "Link On Count Increase:";

            lblActiveIOLinkProgram.Location = new System.Drawing.Point(37, 127);
            lblActiveIOLinkProgram.Name = "lblActiveIOLinkProgram";
            lblActiveIOLinkProgram.Size = new System.Drawing.Size(104, 31);
            lblActiveIOLinkProgram.TabIndex = 200;
            lblActiveIOLinkProgram.Text = "Active I/O Active Link Program:";

            lblApbFirstInControlType.AutoSize = true;
            lblApbFirstInControlType.Location = new System.Drawing.Point(37, 83);
            lblApbFirstInControlType.Name = "lblApbFirstInControlType";
            lblApbFirstInControlType.Size = new System.Drawing.Size(104, 13);
        }

        #endregion
    }
}
