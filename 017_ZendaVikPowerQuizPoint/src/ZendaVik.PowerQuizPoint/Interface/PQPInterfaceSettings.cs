// Written from its caller (FrmQuizApplyProgress): what the add-in hands to its windows.
using System.Drawing;
using System.Windows.Forms;

namespace ZendaVik.PowerQuizPoint.Interface
{
    public class PQPInterfaceSettings
    {
        public Control ControlTobeEnableDisable { get; set; }

        public Icon DialogIcon { get; set; }
    }
}
