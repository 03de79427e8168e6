/*
 * A plugin entry point that registers four operator-related editors under the Administration group
 * and keeps a static reference to the first instance that is created.
 */
using System.Windows.Forms;
using Infragistics.Win;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.OperatorManagement
{
    public class OperatorManagementAddIn : CaPlugInBase
    {
        private static OperatorManagementAddIn instance;

        public static OperatorManagementAddIn Instance
        {
            get
            {
                return instance;
            }
        }

         public OperatorManagementAddIn()
        {
             // Only the first constructed instance is stored, and later instances leave Instance
             // pointing at it; Instance stays null until one is built.
             if (instance == null)
             {
                 instance = this;
             }
        }

        protected override void LoadEditorReferences()
        {
            // Each call gives the editor name, its group, the view type to create and the language
            // key for its caption.
            AddEditorReference("Operator Management", "Administration", typeof(OperatorManagementView), ControlFrameworkType.NetFramework, "String_OperatorsAmp", false, false);
            AddEditorReference("Operator Response", "Administration", typeof(OperatorResponsesView), ControlFrameworkType.NetFramework, "String_OperatorResponseScreen", false, false);
            AddEditorReference("Operator Instructions", "Administration", typeof(OperatorInstructionsView), ControlFrameworkType.NetFramework, "String_Operator_Instructions", false, false);
            AddEditorReference("Operator Instruction Links", "Administration", typeof(OperatorInstructionLinksView), ControlFrameworkType.NetFramework, "String_Operator_Instruction_Links", false, false);
            

        }
    }
}
