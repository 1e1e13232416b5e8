using System.Windows.Forms;

namespace GalleRex.Elvivia.StartServices
{
}
