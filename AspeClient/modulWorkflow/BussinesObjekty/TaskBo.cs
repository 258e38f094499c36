/*
 * Wraps a workflow task row DTO as a bindable object whose properties write straight into the DTO
 * and raise change notifications. The constructor builds observable collections of required
 * documents, responsible persons and outgoing joins from the DTO lists. Their handlers keep the
 * DTO in step: added rows are appended unless already present, and removed rows are only marked
 * deleted. Incoming joins start empty and are filled by NastavVstupniTask on each source task.
 * GetIsChanged covers both the row and its child rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using AspeClient.modulWorkflow.PomocneEnumy;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
	[Serializable]
	public class TaskBo:BussinesObjektBase<TaskRow_dto>
	{
		
		#region private atributy
		private ObservableCollection<TaskOdpOsobyBo> _odpovedneOsobyUlohy;

		private ObservableCollection<TaskJoinBo> _vystupujiciSpojeni;

		private ObservableCollection<TaskJoinBo> _vstupujiciSpojeni;

		private ObservableCollection<TaskReqDocBo> _pozadovaneDokumnety;

		/// <summary>
		/// Latched to true by the MSGTypeChecked getter once the DTO holds a periodic type.
		/// </summary>
		private bool msgTypeChecked;

		/// <summary>
		/// Filled lazily by TypeList and then reused.
		/// </summary>
		private List<PeriodicMSGTypeLis> typeList;

		#endregion private atributy

		#region konstruktor

		/// <summary>
		/// Responsible persons are built after required documents and before outgoing joins; that
		/// step reads TypUlohy and OdpOsoba, so the DTO must already carry them.
		/// </summary>
		private TaskBo(TaskRow_dto dto)
			: base(dto)
		{
			_vstupujiciSpojeni = new ObservableCollection<TaskJoinBo>();
			nastavSeznamPozadovanychDokumentu();
			nastavSeznamOdpovednychOsob();	
			nastavSeznamVystupnichSpojeni();	

		}

		#endregion konstruktor

		#region public properties

		public WorkflowBo Workflow { get; set; }

		public int CisloVRade
		{
			get { return Dto.CisloVRade; }
			set
			{
				if(Dto.CisloVRade.Equals(value))
					return;
				Dto.CisloVRade = value;
				OnPropertyChanged("CisloVRade", true);
			}
		}

		public TaskType_dto TypUlohy
		{
			get { return Dto.TypUlohy; }
			set {
				// When the DTO has no type yet, the value is stored and notified without
				// comparison, even if it is null.
				if(Dto.TypUlohy != null)
					if (Dto.TypUlohy.Equals(value))
						return;
				Dto.TypUlohy = value;
				OnPropertyChanged("TypUlohy", true);
			}
		}

		public string Znacka
		{
			get { return Dto.Znacka; }
			set
			{
				if ( Dto.Znacka != null)
					if (Dto.Znacka.Equals(value))
						return;
				Dto.Znacka = value;
				OnPropertyChanged("Znacka", true);
				OnPropertyChanged("Title", false);
			}
		}

		public string Nazev
		{
			get { return Dto.Nazev; }
			set
			{
				if ( Dto.Nazev != null)
					if (Dto.Nazev.Equals(value))
						return;
				Dto.Nazev = value;
				OnPropertyChanged("Nazev", true);
				OnPropertyChanged("Title", false);
			}
		}

		public int Termin
		{
			get { return Dto.Termin; }
			set
			{
				// A stored 0 skips the equality check, so assigning 0 over 0 still notifies.
				if (Dto.Termin != 0)
					if (Dto.Termin.Equals(value))
						return;
				Dto.Termin = value;
				// The timeout deadline is kept 1095 days (3 years) above the deadline, as for a new
				// task, e.g. Termin 3 gives TerminTOut 1098, replacing any earlier timeout.
				Dto.TerminTOut = value + 1095;
				OnPropertyChanged("Termin", true);
				OnPropertyChanged("TerminTOut", true);
			}
		}

		public UzivatelBo OdpOsoba
		{
			// Built from the DTO through UzivatelBo.VytvorZDto on every read.
			get { return UzivatelBo.VytvorZDto(Dto.OdpOsoba); }
			set
			{
				// Null users and users without a DTO are ignored, so the responsible person cannot
				// be cleared through this setter.
				if (value == null)
					return;
				var poleStringů = value.VratDto();
				if (poleStringů == null)
					return;
				if (Dto.OdpOsoba != null)
					if (Dto.OdpOsoba.Equals(poleStringů))
						return;
				Dto.OdpOsoba = poleStringů;
				OnPropertyChanged("OdpOsoba", true);
			}
		}

		public string Data
		{
			// Both accessors call methods on Dto.Data, so it must not be null; VytvorNovy sets it
			// to an empty string or to the OUT markup.
			get 
			{
				// Reading unescapes &lt; and &gt; by writing through the setter, so the first read
				// of escaped data marks the task as changed.
				if (Dto.Data.Contains("&lt;") || Dto.Data.Contains("&gt;"))
				{
					Data = Dto.Data.Replace("&lt;", "<").Replace("&gt;", ">");
				}
				return Dto.Data;
			}
			set
			{
				if (Dto.Data.Equals(value))
					return;
				Dto.Data = value;
				OnPropertyChanged("Data", true);
			}
		}

		public Guid SchemaID
		{
			// A missing schema reads as Guid.Empty.
			get { return Dto.SchemaID.GetValueOrDefault(); }
			set
			{
				// While the DTO holds null the comparison is false, so the first assignment always
				// stores and notifies.
				if (Dto.SchemaID.Equals(value))
					return;
				Dto.SchemaID = value;
				OnPropertyChanged("SchemaID", true);
			}
		}

		public ObservableCollection<TaskOdpOsobyBo> OdpovedneOsobyUlohy
		{
			get { return _odpovedneOsobyUlohy; }
			set { _odpovedneOsobyUlohy = value; }
		}

		public Boolean IsSetDefUserInUsers { get; set; }

		public ObservableCollection<TaskJoinBo> VystupujiciSpojeni
		{
			get { return _vystupujiciSpojeni; }
		}

		public ObservableCollection<TaskJoinBo> VstupujiciSpojeni
		{
			get { return _vstupujiciSpojeni; }
		}

		public ObservableCollection<TaskReqDocBo> PozadovaneDokumenty
		{
			get { return _pozadovaneDokumnety; }
		}

		public Boolean ExistujeCestaDoFisnishe { get; set; }

		/// <summary>
		/// Temporary negative codes for placeholder responsible-person rows, shared by all tasks
		/// and decremented per placeholder: -100, then -101, and so on.
		/// </summary>
		private static int KodTaskOdpOsoby = -100;

		private static int NovyKodOdpOsSkup { get; set; }

		public string Title
		{ 
			get 
			{
			// E.g. Znacka "U1" with Nazev "Check" gives "U1 - Check"; a blank or whitespace Nazev
			// gives just "U1".
			if (!String.IsNullOrWhiteSpace(Nazev))
			{
				return (Znacka + " - " + Nazev);
			}
			else
			{
				return Znacka;
			}
			}
		}

		public int JoinMinPocetSpoj {
			get
			{
				// The value is the text of the first JOIN element, e.g. Data
				// "<TASK><JOIN>2</JOIN></TASK>" gives 2. Data must then be well-formed XML with an
				// integer there, or parsing throws. Without a JOIN tag the minimum is 1.
				if (Data.Contains("<JOIN>"))
				{
					return int.Parse(XElement.Parse(Data).Descendants("JOIN").FirstOrDefault().Value);
				}
				else
				{
					return 1;
				}
			}

		}

		public bool IsEnabled
		{
			// Workflow must be set before this is read.
			get { return Workflow.IsEnabled; }
		}

		public Boolean MSGTypeChecked
		{
			get {
				// Once the DTO has a periodic type the flag reads true whatever was set, and it
				// stays latched in the field.
				if(Dto.PeriodicMSGType.HasValue)
					msgTypeChecked = true;

				return msgTypeChecked; }
			set
			{ 
				msgTypeChecked = value;
				OnPropertyChanged("MSGTypeChecked", true);
			}
		}

		public List<PeriodicMSGTypeLis> TypeList { 
			get
			{
				if(typeList == null)
					   typeList = GetTypeList();
				return typeList; 
			}
		}

		public PeriodicMSGTypeLis SelectedMSGType 
		{ 
			get 
			{
				if(!Dto.PeriodicMSGType.HasValue)
					return null;
				// Reads through TypeList, which fills the cached list on first use.
				return TypeList.SingleOrDefault(X => (int)X.Type == Dto.PeriodicMSGType.Value);
			} 
			set
			{
				// A null value is ignored, so the type cannot be cleared here. Both sides are
				// reduced to byte before comparing, so reselecting the stored type neither writes
				// nor notifies.
				if (value == null)
					return;
				if((byte?)(int?)Dto.PeriodicMSGType == (byte)(int)value.Type)
					return;
				Dto.PeriodicMSGType = (byte)(int)value.Type;
				OnPropertyChanged("SelectedMSGType", true);
			}
		}

		#endregion public properties

		public bool Precislovano { get; set; }

		/// <summary>
		/// A loaded row counts as changed when any responsible-person, required-document or
		/// outgoing-join DTO is in another state, such as one marked deleted by a collection
		/// Remove. A row in any state other than loaded is always changed.
		/// </summary>
		public override bool GetIsChanged()
		{
			if (Stav == StavObjektu.Nacten)
			{
				if (Dto.OdpovedneOsobyUlohy.Any(X => X.Stav != StavObjektu.Nacten)) return true;

				if (Dto.PozadovaneDokumenty.Any(X => X.Stav != StavObjektu.Nacten)) return true;

				return Dto.VystupujiciSpojeni.Any(X => X.Stav != StavObjektu.Nacten);
			}
			return true;
		}

		public TaskRow_dto VratDto()
		{
			return Dto;
		}

		#region static metody

		public static TaskBo VytvorZDto(TaskRow_dto dto)
		{
			var u = new TaskBo(dto);
			return u;
		}

		public static TaskBo VytvorNovy(int cisloVRade,int kod, Guid schemaID,TaskType_dto typUlohy)
		{
			// The new task starts with the current user as responsible person, in Zaloden state,
			// with Termin 1 and TerminTOut 1 + 1095 = 1096.
			int kodOdpovedneOsoby = ModulASPESpravce.KodAktualnihoUzivatele;
			string jmenoOdpovedneOsoby = ModulASPESpravce.JmenoAktualnihoUzivatele;
			// START, PŘERUŠENÍ and A-ÚLOHA types get Data with an OK output, and all others get an
			// empty string. A-ÚLOHA is matched from the enum name with its underscore turned into
			// a hyphen.
			var task = new TaskRow_dto(kod, StavObjektu.Zaloden, string.Empty)
				{
					CisloVRade = cisloVRade,
					Data = (typUlohy.Znacka == TypyUlohy.START.ToString() || typUlohy.Znacka == TypyUlohy.PŘERUŠENÍ.ToString()||typUlohy.Znacka == TypyUlohy.A_ÚLOHA.ToString().Replace('_','-')) ? "<TASK><OUT>OK</OUT></TASK>" : string.Empty,
					Nazev = string.Empty,
					OdpOsoba =new Uzivatel_dto (kodOdpovedneOsoby, StavObjektu.Nacten, string.Empty){Jmeno = jmenoOdpovedneOsoby},
					Termin = 1,
					TypUlohy = typUlohy,
					Znacka = string.Empty,
					VystupujiciSpojeni = new ObservableCollection<TaskJoin_dto>(),
					OdpovedneOsobyUlohy = new ObservableCollection<TaskOdpOsoby_dto>(),
					PozadovaneDokumenty = new ObservableCollection<TaskReqDocument_dto>(),
					SchemaID = schemaID
				};
			task.TerminTOut = task.Termin + 1095; //3 roky
			// The lists are set before construction so the constructor can wrap them. For a
			// non-automatic type the current user is not in the empty persons list yet, so a
			// placeholder row is added.
			TaskBo t = new TaskBo(task);

			return t;
		}

		#endregion static metody

		/// <summary>
		/// Marks the row and every owned child DTO deleted without removing anything from the
		/// collections. Incoming joins are left alone because other tasks hold them as outgoing
		/// joins.
		/// </summary>
		public void smazTask()
		{
			Dto.Stav = StavObjektu.Smazan;
			foreach (TaskOdpOsobyBo o in OdpovedneOsobyUlohy)
			{
				o.VratDto().Stav = StavObjektu.Smazan;
			}
			foreach (TaskJoinBo o in VystupujiciSpojeni)
			{
				o.VratDto().Stav = StavObjektu.Smazan;
			}
			foreach (TaskReqDocBo o in PozadovaneDokumenty)
			{
				o.VratDto().Stav = StavObjektu.Smazan;
			}
		}

		/// <summary>
		/// Links each outgoing join to the task found by its code and appends the join to that
		/// task's incoming list. There is no duplicate check, so every call appends again.
		/// </summary>
		public void NastavVstupniTask()
		{
			foreach (TaskJoinBo o in _vystupujiciSpojeni)
			{
				o.VstupniTask = DataHolder.VratUlohuPodleKodu(o.KodVstupniTask);
				o.VstupniTask.VstupujiciSpojeni.Add(o);
			}
		}

		public void NastavOdpOsoby(ObservableCollection<TaskOdpOsobyBo> seznam)
		{
			// Snapshot of the current rows, taken before any additions, so only rows that already
			// existed can be removed.
			ObservableCollection<TaskOdpOsobyBo> naRemoveSeznam = new ObservableCollection<TaskOdpOsobyBo>();
			
			OdpovedneOsobyUlohy.ToList().ForEach(X => naRemoveSeznam.Add(X));
			

			// Matching is by Kod: e.g. current codes {1, 2} and seznam {2, 3} add 3 and then
			// remove 1, leaving {2, 3}. Each removal marks the row's DTO deleted through the
			// collection handler.
			foreach (TaskOdpOsobyBo pozDok in seznam)
			{
				if (!OdpovedneOsobyUlohy.Select(X => X.Kod).ToList().Contains(pozDok.Kod))
				{
					OdpovedneOsobyUlohy.Add(pozDok);
				}
			}

			foreach (TaskOdpOsobyBo pozDok in naRemoveSeznam)
			{
				if (!seznam.Select(X => X.Kod).ToList().Contains(pozDok.Kod))
				{
					OdpovedneOsobyUlohy.Remove(pozDok);
				}
			}
		}

		public void NastavPozDokumenty(ObservableCollection<TaskReqDocBo> seznam)
		{
			ObservableCollection<TaskReqDocBo> naRemoveSeznam = new ObservableCollection<TaskReqDocBo>();

			// Only rows already marked deleted are removal candidates, and each is removed only
			// when its code is absent from seznam.
			PozadovaneDokumenty.Where(X =>X.Stav == StavObjektu.Smazan).ToList().ForEach(X => naRemoveSeznam.Add(X));

			foreach (TaskReqDocBo pozDok in seznam)
			{
				// New rows are added when their code is not present yet. Edited rows copy five
				// fields onto the existing row with the same code, and SingleOrDefault throws if
				// that code appears twice. Rows in other states are skipped.
				if (pozDok.Stav == StavObjektu.Zaloden)
				{
					if (!PozadovaneDokumenty.Select(X => X.Kod).ToList().Contains(pozDok.Kod))
					{
						PozadovaneDokumenty.Add(pozDok);
					}
				}
				if (pozDok.Stav == StavObjektu.Upraven)
				{
					var jizExistující = PozadovaneDokumenty.SingleOrDefault(X => X.Kod == pozDok.Kod);
					if(jizExistující != null)
					{
						
						jizExistující.AutoStart = pozDok.AutoStart;
						jizExistující.OdpOsoba = pozDok.OdpOsoba;
						jizExistující.OdpOsobaDef = pozDok.OdpOsobaDef;
						jizExistující.Popis = pozDok.Popis;
						jizExistující.TerminDny = pozDok.TerminDny;
					}
				}
			}

			foreach (TaskReqDocBo pozDok in naRemoveSeznam)
			{
				if (!seznam.Select(X => X.Kod).ToList().Contains(pozDok.Kod))
				{
					PozadovaneDokumenty.Remove(pozDok);
		}
		}
		}

		/// <summary>
		/// Builds a new list on each call; TypeList caches the first one.
		/// </summary>
		private List<PeriodicMSGTypeLis> GetTypeList()
		{
			return new List<PeriodicMSGTypeLis>()
				   {

					   new PeriodicMSGTypeLis("Denně",PeriodicMSGType.Daily),
					   new PeriodicMSGTypeLis("Týdně",PeriodicMSGType.Weekly),
					   new PeriodicMSGTypeLis("Měsíčně",PeriodicMSGType.Monthly)
				   };
		}

		#region Private Method

		private void nastavSeznamPozadovanychDokumentu()
		{
			_pozadovaneDokumnety = new ObservableCollection<TaskReqDocBo>();
			// With no DTO list there is nothing to wrap, and the handler stays detached because it
			// appends to that list.
			if (Dto.PozadovaneDokumenty == null)
			{
				return;
			}
			_pozadovaneDokumnety.CollectionChanged += _pozadovaneDokumnety_CollectionChanged;
			foreach (var reqDok in Dto.PozadovaneDokumenty)
			{
				var req = TaskReqDocBo.VytvorZDto(reqDok);
				req.Task = this;
				// Adding through the property fires the handler, which finds the code already in
				// the DTO list and so does not append it again.
				PozadovaneDokumenty.Add(req);
			}
		}

		private void nastavSeznamOdpovednychOsob()
		{
			// Runs only while the field is null, that is once, from the constructor.
			if (_odpovedneOsobyUlohy == null)
			{
				_odpovedneOsobyUlohy = new ObservableCollection<TaskOdpOsobyBo>();
				_odpovedneOsobyUlohy.CollectionChanged += _odpovedneOsobyUlohy_CollectionChanged;
				// Individual persons come first and groups after them, each ordered by name; rows
				// without a person are ordered by their group's name.
				foreach (var toOdpOsoba in Dto.OdpovedneOsobyUlohy.OrderBy(X => X.OdpOsoba != null?0:1).ThenBy(X => X.OdpOsoba == null ? X.OdpSkupina.Jmeno : X.OdpOsoba.Jmeno))
				{
					var odpOsoba = TaskOdpOsobyBo.VytvorZDto(toOdpOsoba);
					odpOsoba.OdpSkupina = UzivateleSkupinaBo.VytvorZDto(toOdpOsoba.OdpSkupina);
					OdpovedneOsobyUlohy.Add(odpOsoba);
				}
				// For a non-automatic type whose responsible person is neither listed nor a member
				// of a listed group, a Zaloden placeholder row with the next temporary code is
				// added carrying that person. The handler copies it into the DTO list, so
				// GetIsChanged then reports the task as changed.
				if (TypUlohy != null && !TypUlohy.JeAutomaticka && !isOdpOsobaInSmiPrevzitList()) 
				{
					IsSetDefUserInUsers = false;
					var taskOdp = TaskOdpOsobyBo.VytvorZDto(new TaskOdpOsoby_dto(KodTaskOdpOsoby,StavObjektu.Zaloden,""));
					KodTaskOdpOsoby--;
					taskOdp.OdpOsoba = OdpOsoba;
					_odpovedneOsobyUlohy.Add(taskOdp);
				}
				else
					IsSetDefUserInUsers = true;
			}
		}

		/// <summary>
		/// Returns true when OdpOsoba's code matches a person row or a member of any group row.
		/// Rows whose person or group wraps no DTO are skipped on that side.
		/// </summary>
		private bool isOdpOsobaInSmiPrevzitList()
		{
			var pocetOsob =
				_odpovedneOsobyUlohy.Where(X => X.OdpSkupina.VratDto() != null).Select(
					X => X.OdpSkupina.SeznamOsobSkupiny).Where(X => X.Select(Y => Y.Kod).Any(Y => Y.Equals(OdpOsoba.Kod)))
					.Any();
			if ((!_odpovedneOsobyUlohy.Where(X => X.OdpOsoba.VratDto() != null).Select(X => X.OdpOsoba.Kod).Contains(OdpOsoba.Kod))&&(pocetOsob == false))
			{
				return false;
			}
			else
				return true;
		}

		private void nastavSeznamVystupnichSpojeni()
		{
			// The handler is attached before filling, so each loaded join gets this task as its
			// source.
			_vystupujiciSpojeni = new ObservableCollection<TaskJoinBo>();
			_vystupujiciSpojeni.CollectionChanged += _vystupujiciSpojeni_CollectionChanged;
			foreach (var vysSpoj in Dto.VystupujiciSpojeni)
			{
				var ts = TaskJoinBo.VytvorZDto(vysSpoj);
				_vystupujiciSpojeni.Add(ts);
			}
		}

		#endregion Private Method 

		#region Observable Collection Changed

		/// <summary>
		/// Only the first item of an event is handled, which covers ObservableCollection's
		/// single-item Add and Remove. A Clear raises Reset, which falls to default and marks
		/// nothing deleted.
		/// </summary>
		private void _pozadovaneDokumnety_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					var tNovy = (e.NewItems[0] as TaskReqDocBo).VratDto();

					// Matching is by Kod, so a loaded row is not appended twice; the owner link is
					// set either way.
					if (!Dto.PozadovaneDokumenty.Any(X => X.Kod.Equals(tNovy.Kod)))
					{
						Dto.PozadovaneDokumenty.Add(tNovy);
					}
					(e.NewItems[0] as TaskReqDocBo).Task = this;
					break;
				case NotifyCollectionChangedAction.Remove:
					(e.OldItems[0] as TaskReqDocBo).VratDto().Stav = StavObjektu.Smazan;
					break;
				default:
					break;
			}
		}

		private void _vystupujiciSpojeni_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					var jNovy = (e.NewItems[0] as TaskJoinBo).VratDto();

					// Uses the same Kod check as for documents, then sets this task as the join's
					// source.
					if (!Dto.VystupujiciSpojeni.Any(X => X.Kod.Equals(jNovy.Kod)))
					{
						Dto.VystupujiciSpojeni.Add(jNovy);
					}
					(e.NewItems[0] as TaskJoinBo).VystupniTask = this;
					break;
				case NotifyCollectionChangedAction.Remove:
					(e.OldItems[0] as TaskJoinBo).VratDto().Stav = StavObjektu.Smazan;
					break;
				default:
					break;
			}
		}

		private void _odpovedneOsobyUlohy_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
						
					var tNovy = (e.NewItems[0] as TaskOdpOsobyBo).VratDto();
					// Unlike the other handlers, this matches by DTO equality rather than by Kod.
					if (!Dto.OdpovedneOsobyUlohy.Contains(tNovy))
					{
						Dto.OdpovedneOsobyUlohy.Add(tNovy);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					(e.OldItems[0] as TaskOdpOsobyBo).VratDto().Stav = StavObjektu.Smazan;
					break;
				default:
					break;
			}
		}
		#endregion
	}
}
