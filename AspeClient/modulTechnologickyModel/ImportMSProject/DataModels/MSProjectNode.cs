/*
 * Represents one MS Project task as a tree node. Nodes holds its subtasks, Parent points back up,
 * Dependencis holds its links, and the other properties carry task fields. The constructor starts
 * with empty collections and defaults NodeType to Task. GetNodeAndDescendants flattens a subtree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AspeSdilene;
using AspeSdilene.Enums;

namespace modulTechnologickyModel.ImportMSProject.DataModels
{
	/// <summary>
	/// Вспомогательная модель данных для конвертации mspdi xml файла в объекты структуры сетевых графиков
	/// </summary>
	internal class MSProjectNode
	{
		public MSProjectNode()
		{
			Nodes = new ObservableCollection<MSProjectNode>();
			Dependencis = new ObservableCollection<DependencyDataModel>();
			NodeType = TYP_UZLU.Task;
		}


		public MSProjectNode Parent { get; set; }

		public ObservableCollection<MSProjectNode> Nodes { get; set; }

		public ObservableCollection<DependencyDataModel> Dependencis { get; set; }

		public int UID { get; set; }
		public string Name { get; set; }
		public bool Manual { get; set; }
		public string WBS { get; set; }
		public string OutlineNumber { get; set; }
		public int OutlineLevel { get; set; }
		public DateTime Start { get; set; }
		public DateTime Finish { get; set; }
		public bool Milestone { get; set; }
		public double PercentComplete { get; set; }
		public TYP_UZLU NodeType { get; set; }

		public IEnumerable<MSProjectNode> GetNodeAndDescendants()
		{
			// Lazily yields the node itself, then each child's subtree in order, parent first. For
			// example, A with children B (which has child C) and D yields A, B, C, D.
			return new[] { this }.Concat(Nodes.SelectMany(node => node.GetNodeAndDescendants()));
		}
	}
}
