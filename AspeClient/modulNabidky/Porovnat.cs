/*
 * Orders Soutez.Poradi entries by body, highest first, for sorts that take an IComparer.
 */
using System;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Drawing2D;

namespace AspeClient.modulNabidky{
    public class Porovnat: IComparer{
      public int Compare(Object x, Object y) {  
        // With x.body 5 and y.body 8 this returns 3, so x sorts after y.
        return ((Soutez.Poradi)y).body - ((Soutez.Poradi)x).body;
      }
	}
}
