// SCAFFOLD: placeholder so the tree builds; replaced by the real class.
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    internal class AboutBox : Form
    {
        internal AboutBox(KeyVerifier kv) { throw new NotImplementedException(); }
    }
}
