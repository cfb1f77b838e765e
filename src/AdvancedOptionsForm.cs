// SCAFFOLD: placeholder so the tree builds; replaced by the real class.
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    internal class AdvancedOptionsForm : Form
    {
        internal AdvancedOptionsForm(ParameterModel p) { throw new NotImplementedException(); }
    }
}
