// SCAFFOLD: placeholder so the tree builds; replaced by the real class.
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    internal class KeyVerifier
    {
        internal bool CheckKeyOkay() { throw new NotImplementedException(); }
        internal bool TrialLicense { get { throw new NotImplementedException(); } }
        internal bool Expired { get { throw new NotImplementedException(); } }
        internal bool CheckAndSetKey(string name, string key) { throw new NotImplementedException(); }
    }
}
