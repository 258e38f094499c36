using System.Collections.ObjectModel;
using System.Data;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Interface
{
    /// <summary>
    /// Interface modulu workflow
    /// </summary>
    public interface IModulWorkflow
    {
        /// <summary>
        /// Metoda pro vyhledávání running workflow podle tabulky.
        /// </summary>
        /// <param name="tabulka">Jméno tabulky</param>
        /// <param name="k_vety">Pk prvku v tabulce</param>
        /// <param name="k_uzivatel">Pk uživatele</param>
        SharedDTO.RunningWorkflow_dto VratRunningWorkflowPodleTabulky(string tabulka, int k_vety, int k_uzivatel);

        /// <summary>
        /// Metoda pro vyhledávání running workflow podle pk instance.
        /// </summary>
        /// <param name="k_instance">Pk instance.</param>
        /// <param name="k_uzivatel">Pk uživatele.</param>
        SharedDTO.RunningWorkflow_dto VratRunningWorkflowPodleKInstance(int k_instance, int k_uzivatel);

        /// <summary>
        /// Metoda pro vraceni všech šablon workflow.
        /// </summary>
        SharedDTO.WorkflowRowList_dto VratListSablonWorkflow();

        /// <summary>
        /// Metoda pro vracení detailu o workflow šabloně.
        /// </summary>
        /// <param name="k_workflow">Pk workflow šablony.</param>
        SharedDTO.WorkflowDet_dto VratDetailWorkflow(int k_workflow);

        /// <summary>
        /// Metoda pro vraceni kolekce tabulek.
        /// </summary>
        ObservableCollection<SharedDTO.Tabulka_dto> VratSeznamTabulek();

        /// <summary>
        /// Metoda pro načtení skupin uživatelů.
        /// </summary>
        ObservableCollection<SharedDTO.UzivateleSkupina_dto> VratSeznamSkupinAspe();

        /// <summary>
        /// Metoda pro vraceni uživatelů.
        /// </summary>
        ObservableCollection<SharedDTO.Uzivatel_dto> VratVsechnyUzivateleAspe();

        /// <summary>
        /// Metoda pro vraceni startu.
        /// </summary>
        SharedDTO.TaskType_dto VratStart();

        /// <summary>
        /// Metoda pro vraceni finishu.
        /// </summary>
        SharedDTO.TaskType_dto VratFinish();

        /// <summary>
        /// Metoda pro vraceni typu úlohy podle znacky.
        /// </summary>
        /// <param name="znacka">Znacka typové ulohy.</param>
        SharedDTO.TaskType_dto VratTypUlohyPodleZnacky(string znacka);

        /// <summary>
        /// Metoda pro vraceni typových uloh podle isAuto
        /// </summary>
        /// <param name="isAuto">Jestli jde o automatické</param>
        ObservableCollection<SharedDTO.TaskType_dto> VratSeznamchUlohPodleIsAuto(bool isAuto);

        /// <summary>
        /// Provede navrácení seznamu vsech typovych vystupu
        /// </summary>
        ObservableCollection<SharedDTO.WFOutputTypes_dto> VratSeznamVsechTypovychVystupu();

        /// <summary>
        /// Metoda pro založení nové instance
        /// </summary>
        /// <param name="k_workflow">Pk workflow šablony.</param>
        /// <param name="k_vety">Pk věty, na které je tato instance navázána.</param>
        /// <param name="k_directory">Pk Directory.</param>
        int ZalozInstanciWorkflow(int k_workflow, int k_vety, int? k_directory);

        /// <summary>
        /// Metoda pro vracení nezpracovaných tasků.
        /// </summary>
        ObservableCollection<SharedDTO.RunningTask_dto> VratSeznamNezpracovanychTasku();

        /// <summary>
        /// Metoda, která rozhodne, zda daný task-type už je použit
        /// </summary>
        /// <param name="k_taskType">Pk typu tasku</param>
        bool IsTaskTypeUseInInstances(int k_taskType);

        /// <summary>
        /// Metoda pro spuštění instance.
        /// </summary>
        void SpustInstanciWorkflow(int k_instance);

        /// <summary>
        /// Metoda pro ukládání dto workflow šablony.
        /// </summary>
        /// <param name="dto">Dto s daty</param>
        DataSet UlozDto(SharedDTO.WorkflowDet_dto dto);

        /// <summary>
        /// Metoda pro uložení typu úlohy.
        /// </summary>
        /// <param name="dto">Typ ulohy</param>
        void UlozDto(SharedDTO.TaskType_dto dto);

        /// <summary>
        /// Metoda pro uložení tasku.
        /// </summary>
        void UlozDto(SharedDTO.RunningTask_dto dto);

        /// <summary>
        /// Metoda pro založení joinu
        /// </summary>
        /// <param name="k_instance">Pk instance</param>
        /// <param name="k_join">Pk joinu</param>
        void ProvedZalozeniProJoin(int k_instance, int k_join);

        /// <summary>
        /// Metoda pro uložení dokumentu
        /// </summary>
        /// <param name="sDocument">Dokument serializovaný v podobě textu</param>
        string DokumentSave(string sDocument);

        /// <summary>
        /// Metoda pro poslání zprávy o neschváleném dokumentu
        /// </summary>
        /// <param name="k_pozDok">Pk dokumentu</param>
        void PosliZoravuONeschvalenemDokumentu(int k_pozDok, int typ);

        /// <summary>
        /// Metoda pro vracení dat pro export.
        /// </summary>
        /// <param name="dto">Dto s daty o workflow šabloně</param>
        /// <returns>Vraci xml v podobě textu</returns>
        string VratDataProExport(SharedDTO.WorkflowDet_dto dto);

        /// <summary>
        /// Metoda pro načtení dat z textového xml dokumentu.
        /// </summary>
        /// <param name="xml">Text s xml dokumentem.</param>
        SharedDTO.WorkflowDet_dto VratDataProImport(string xml);

        /// <summary>
        /// Returns the workflows linked to a row of the given table.
        /// </summary>
        ObservableCollection<RunningWorkflow_dto> VratSeznamSablonWFPodleTabulky(string tabulka, int k_vety);
    }
}
