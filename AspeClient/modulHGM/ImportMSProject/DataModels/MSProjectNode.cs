using AspeSdilene.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace modulHGM.ImportMSProject.DataModels
{
    /// <summary>
    /// One task read from the project file, linked both ways: Parent upward and Nodes downward.
    /// </summary>
    class MSProjectNode
    {
        public MSProjectNode()
        {
            // Both collections start empty so a leaf node can be walked and enumerated without
            // null checks.
            Nodes = new ObservableCollection<MSProjectNode>();
            Dependencis = new ObservableCollection<DependencyDataModel>();
            // Starts as the enum's default member until the importer assigns a type.
            NodeType = default(TYP_UZLU);
        }

        /// <summary>
        /// Nadrazeny uzel
        /// </summary>
        public MSProjectNode Parent { get; set; }

        /// <summary>
        /// Podrazene uzly - sbirna kolekce
        /// </summary>
        public ObservableCollection<MSProjectNode> Nodes { get; set; }

        /// <summary>
        /// Zavislosti
        /// </summary>
        public ObservableCollection<DependencyDataModel> Dependencis { get; set; }

        /// <summary>
        /// Unikatni cislo
        /// </summary>
        public int UID { get; set; }

        /// <summary>
        /// Nazev uzlu
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Priznak, jestli je uzel rucni - jestli je manualne zadavany do programu MSProject
        /// </summary>
        public bool Manual { get; set; }

        /// <summary>
        /// O Work Breakdown Structure; V4=W*1=B_S_1
        /// </summary>
        public String WBS { get; set; }

        /// <summary>
        /// O outline number; V3=1.2.3.4
        /// </summary>
        public String OutlineNumber { get; set; }

        /// <summary>
        /// Uroven v ramci struktury
        /// </summary>
        public int OutlineLevel { get; set; }

        /// <summary>
        /// Zacvatek
        /// </summary>
        public DateTime Start { get; set; }

        /// <summary>
        /// Konec
        /// </summary>
        public DateTime Finish { get; set; }

        /// <summary>
        /// Milestone
        /// </summary>
        public bool Milestone { get; set; }

        /// <summary>
        /// Procentuální dokončení
        /// </summary>
        public double PercentComplete { get; set; }

        /// <summary>
        /// Typ uzlu neboli sloupec uloha v GGP
        /// </summary>
        public TYP_UZLU NodeType { get; set; }

        /// <summary>
        /// Metoda iteruje seznam uzlu a jejich potomku
        /// Nasledne je schopna do sbirne kolekce nacpat vsechny z nich
        /// </summary>
        /// <returns>Vraci sbirnou kolekci uzlu, tudiz uzlu a jejich potomku</returns>
        public IEnumerable<MSProjectNode> GetNodeAndDescendants() => new[] { this }.Concat(Nodes.SelectMany(node => node.GetNodeAndDescendants()));
    }
}
