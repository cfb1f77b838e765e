// SCAFFOLD: placeholder so the tree builds; replaced by the real class.
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    internal class KeyEntry : Form
    {
        internal string UserName { get { throw new NotImplementedException(); } }
        internal string Key { get { throw new NotImplementedException(); } }
    }
}
