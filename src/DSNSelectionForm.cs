// SCAFFOLD: placeholder so the tree builds; replaced by the real class.
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    internal class DSNSelectionForm : Form
    {
        internal DSNSelectionForm(DataManager dm, string current, bool userDSNs) { throw new NotImplementedException(); }
        internal string UserDSN { get { throw new NotImplementedException(); } }
    }
}
