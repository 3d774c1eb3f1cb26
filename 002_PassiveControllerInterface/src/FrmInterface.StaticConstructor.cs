/*
 * Declares the FrmInterface form with an empty static constructor, so no type-level setup runs
 * when the class is first used, and brings the project's data, logic, parameter, charting and
 * viewer namespaces into scope.
 */
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface.Properties;
using PassiveControllerLogic;
using ParameterManager;
using PicoScope;
using Stateless;
using Newtonsoft.Json;

namespace PassiveControllerInterface
{
    public partial class FrmInterface : Form
    {
        static FrmInterface()
        {
        }
    }
}
