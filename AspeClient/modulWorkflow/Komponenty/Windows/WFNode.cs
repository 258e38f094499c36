/*
 * Gantt chart node that carries a responsible person and a completion value, where a parent
 * reports 2 once all of its children report 2.
 */
using System;
using System.Linq;
using WpfAspeControls.GanttChart;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneTridy;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    public class WFNode : Node
    {
        public WFNode()
        {
            
        }

        public String OdpovednaOsoba { get; set; }

        private Int32 wFHotovo;
        public Int32 WFHotovo
        {
            get
            {
                // Every child must be a WFNode and is checked recursively; for example, children 2
                // and 2 give 2, while children 2 and 1 give the stored value.
                if (this.HasChildren && this.Childs.All(c => (c as WFNode).WFHotovo == 2))
                   return  2;

                return this.wFHotovo;
            }
            set { this.wFHotovo = value; }
        }
    }
}
