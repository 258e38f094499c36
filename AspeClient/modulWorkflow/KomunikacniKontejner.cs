using AspeClient.modulWorkflow.BussinesObjekty;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeSdilene.Enums;
using SQLib = AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulWorkflow
{
    /// <summary>
    /// Kontejner realizující volání služeb na straně serveru.
    /// </summary>
    public static class KomunikacniKontejner
    {
        /// <summary>
        /// Reference na modul workflow.
        /// </summary>
        private static IModulWorkflow modul;
        private static IModulWorkflow ModulWF
        {
            get
            {
                // The module is fetched on first use; this check is not synchronized, so parallel
                // first calls may each fetch it.
                if (modul == null)
                {
                    InicializujModulWF();
                }
                return modul;
            }
        }

        /// <summary>
        /// Vrátí objekt reprezentující probíhající workflow.
        /// </summary>
        /// <param name="tabulka">Tabulka nad kterou je workflow napojeno.</param>
        /// <param name="k_vety">Kód požadované věty reprezentující probíhající workflow.</param>
        internal static RunningWorkflow_dto VratRunningWorkflowPodleTabulky(string tabulka, int k_vety, int k_uzivatel)
        {
            return ModulWF.VratRunningWorkflowPodleTabulky(tabulka, k_vety, k_uzivatel);
        }

        /// <summary>
        /// Vrátí objekt reprezentující probíhající workflow.
        /// </summary>
        /// <param name="tabulka">Tabulka nad kterou je workflow napojeno.</param>
        /// <param name="k_vety">Kód požadované věty reprezentující probíhající workflow.</param>
        internal static ObservableCollection<RunningWorkflow_dto> VratSeznamSablonWFPodleTabulky(string tabulka, int k_vety)
        {
            return ModulWF.VratSeznamSablonWFPodleTabulky(tabulka, k_vety);
        }

        /// <summary>
        /// Vrátí objekt reprezentující probíhající workflow.
        /// </summary>
        /// <param name="k_instance">Kód požadované instance.</param>
        internal static RunningWorkflow_dto VratRunningWorkflowPodleKInstance(int k_instance, int k_uzivatel)
        {
            return ModulWF.VratRunningWorkflowPodleKInstance(k_instance, k_uzivatel);
        }

        /// <summary>
        /// Vrací detail workflow.
        /// </summary>
        /// <param name="kod">Kód workflow.</param>
        internal static WorkflowDet_dto VratDetailWorkflow(int kod)
        {
            return ModulWF.VratDetailWorkflow(kod);
        }

        /// <summary>
        /// Vrací list šablon workflow.
        /// </summary>
        internal static ObservableCollection<WorkflowRow_dto> VratListSablonWorkflow()
        {
            // Only the Items of the returned list are passed on; anything else in the wrapper is
            // dropped.
            return ModulWF.VratListSablonWorkflow().Items;
        }

        /// <summary>
        /// Vrací seznam tabulek používaných pro workflow.
        /// </summary>
        internal static ObservableCollection<Tabulka_dto> VratSeznamTabulek()
        {
            return ModulWF.VratSeznamTabulek();
        }

        /// <summary>
        /// Vrací potvrzení uložení.
        /// </summary>
        /// <param name="dto">Ukládaný Workflow.</param>
        internal static int ProvedUlozeni(WorkflowDet_dto dto)
        {
            var ds = ModulWF.UlozDto(dto);
            if (ds != null && dto.Stav == StavObjektu.Novy)
            {
                // Only a newly created workflow yields its key, read as the second column of the
                // first row of the first table; an empty result set throws here.
                return int.Parse(ds.Tables[0].Rows[0][1].ToString());
            }

            // Zero is returned both for updates of an existing workflow and when the server
            // returns no data set.
            return 0;
        }

        /// <summary>
        /// Uloží DTO.
        /// </summary>
        /// <param name="dto">Ukládaný Workflow.</param>
        internal static void ProvedUlozeni(TaskType_dto dto)
        {
            ModulWF.UlozDto(dto);
        }

        /// <summary>
        /// Vrací seznam uživatelů Aldemex.
        /// </summary>
        internal static ObservableCollection<Uzivatel_dto> VratSeznamUzivateluAspe()
        {
            return ModulWF.VratVsechnyUzivateleAspe();
        }

        /// <summary>
        /// Vrací startovací úlohu.
        /// </summary>
        internal static TaskType_dto VratStart()
        {
            return ModulWF.VratStart();
        }

        /// <summary>
        /// Vrací ukončující úlohu.
        /// </summary>
        internal static TaskType_dto VratFinish()
        {
            return ModulWF.VratFinish();
        }

        /// <summary>
        /// Vrací úlohu podle značky.
        /// </summary>
        internal static TaskType_dto VratTypUlohyPodleZnacky(string znacka)
        {
            return ModulWF.VratTypUlohyPodleZnacky(znacka);
        }

        /// <summary>
        /// Vrací seznam skupin Aldemex.
        /// </summary>
        internal static ObservableCollection<UzivateleSkupinaBo> VratSeznamSkupinAspe()
        {
            var result = new ObservableCollection<UzivateleSkupinaBo>();

            // ToList is needed because ForEach is defined on List, not on the collection the
            // server returns.
            var dto = ModulWF.VratSeznamSkupinAspe().ToList();
            dto.ForEach(x => result.Add(UzivateleSkupinaBo.VytvorZDto(x)));

            return result;
        }

        /// <summary>
        /// Vrací seznam uživatelských úloh.
        /// </summary>
        internal static ObservableCollection<TaskType_dto> VratSeznamUzivatelskychUloh()
        {
            // False asks for tasks that are not automatic, which are the user tasks.
            return ModulWF.VratSeznamchUlohPodleIsAuto(false);
        }

        /// <summary>
        /// Vrací list typových výstupů
        /// </summary>
        internal static ObservableCollection<WFOutputTypes_dto> VratSeznamVsechTypovychVystupu()
        {
            return ModulWF.VratSeznamVsechTypovychVystupu();
        }

        /// <summary>
        /// Vrací seznam nezpracovaných tasků.
        /// </summary>
        internal static ObservableCollection<RunningTask_dto> VratSeznamNezpracovanychTasku()
        {
            return ModulWF.VratSeznamNezpracovanychTasku();
        }

        /// <summary>
        /// Založí instanci šablony workflow.
        /// </summary>
        /// <param name="k_workflow">Kód šablony workflow.</param>
        /// <param name="k_vety">Kód věty.</param>
        internal static int ZalozInstanciWorkflow(int k_workflow, int k_vety, int? k_dir)
        {
            // k_dir is optional and is passed through unchanged, null included.
            return ModulWF.ZalozInstanciWorkflow(k_workflow, k_vety, k_dir);
        }

        /// <summary>
        /// Uloží stav uživatelské/čerpací/docházkové úlohy.
        /// </summary>
        /// <param name="dto">Ukládaný entitní objekt úlohy.</param>
        internal static void UlozRunningUserTask(RunningTask_dto dto)
        {
            ModulWF.UlozDto(dto);
        }

        /// <summary>
        /// Spustí instanci.
        /// </summary>
        /// <param name="k_instance">Kód instance workflow.</param>
        internal static void SpustInstanciWorkflow(int k_instance)
        {
            ModulWF.SpustInstanciWorkflow(k_instance);
        }

        /// <summary>
        /// Vyhledá, zda je přítomna instance se zadaným typem úlohy.
        /// </summary>
        /// <param name="k_taskType">Kód typu úlohy.</param>
        /// <returns>Příznak výsledku vyhledávání.</returns>
        internal static Boolean IsTaskTypeUseInInstances(int k_taskType)
        {
            return ModulWF.IsTaskTypeUseInInstances(k_taskType);
        }

        /// <summary>
        /// Vyvolá zakládací proceduru pro join.
        /// </summary>
        /// <param name="k_instance">Kód instance workflow.</param>
        /// <param name="k_join">Kód joinu.</param>
        internal static void ProvedZalozeniProJoin(int k_instance, int k_join)
        {
            ModulWF.ProvedZalozeniProJoin(k_instance, k_join);
        }

        /// <summary>
        /// Inicialiazuje modul workflow.
        /// </summary>
        internal static void InicializujModulWF()
        {
            // Calling this directly replaces any module reference already held, so later calls use
            // the newly returned one.
            modul = SQLib.ModulASPESpravce.VratModulWF();
        }

        /// <summary>
        ///   Uloží změny
        /// </summary>
        /// <param name="document">Dokument k uložení</param>
        /// <returns></returns>
        public static SaveResultDto DokumentSave(DocumentDto document)
        {
            // The document crosses the service boundary as JSON text, so both sides must agree on
            // the DocumentDto and SaveResultDto shapes.
            string serializedDto = document.SerializeJson();
            string resultSerData = ModulWF.DokumentSave(serializedDto);
            // The reply is read as a SaveResultDto; a malformed reply makes deserialization fail
            // here, not at the server call.
            return SaveResultDto.DeserializeJson<SaveResultDto>(resultSerData);
        }

        /// <summary>
        /// Pošli Zoravu.
        /// </summary>
        /// <param name="k_pozDok">Kód pozice.</param>
        /// <param name="typ">Typ poslání.</param>
        internal static void PosliZoravuONeschvalenemDokumentu(int k_pozDok, int typ)
        {
            ModulWF.PosliZoravuONeschvalenemDokumentu(k_pozDok, typ);
        }

        /// <summary>
        /// Vrací data pro export ve formě serializovaného dto.
        /// </summary>
        /// <param name="dto">Detail wokrflow.</param>
        internal static String VratDataProExport(WorkflowDet_dto dto)
        {
            // The export is the server's serialized form of the workflow detail; VratDataProImport
            // reverses it.
            return ModulWF.VratDataProExport(dto);
        }

        /// <summary>
        /// Vrací data pro ilmport z dto.
        /// </summary>
        /// <param name="xml">Serializované dto.</param>
        internal static WorkflowDet_dto VratDataProImport(String xml)
        {
            // The text must be in the form produced by VratDataProExport.
            return ModulWF.VratDataProImport(xml);
        }
    }
}
