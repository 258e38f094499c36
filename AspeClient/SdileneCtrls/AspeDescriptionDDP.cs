using System.Drawing;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Rozbalovací panel s víceřádkovým textem (popis) na formulářích: AspeDescriptionExpander
    /// s nastavením rozbalovacího panelu (DropDownPanel), která formuláře zapisují.
    /// </summary>
    public class AspeDescriptionDDP : AspeDescriptionExpander
    {
        public AspeDescriptionDDP()
        {
            AutoCollapseDelay = -1;
        }

        /// <summary>Panel slouží jako nabídka akcí.</summary>
        public bool Akce { get; set; }

        /// <summary>Za kolik ms se panel sám sbalí; -1 = nikdy.</summary>
        public int AutoCollapseDelay { get; set; }

        public bool EnableHeaderMenu { get; set; }

        public AnimationSpeed ExpandAnimationSpeed { get; set; }

        public Image HeaderIconNormal { get; set; }

        public Image HeaderIconOver { get; set; }

        public bool ManageControls { get; set; }

        public bool Moveable { get; set; }

        public bool RoundedCorners { get; set; }
    }
}
