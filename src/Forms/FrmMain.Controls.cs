using NortaTor.Classes;
using NortaTor.Controls;
using NortaTor.F.Data;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    partial class FrmMain
    {
    }
}
