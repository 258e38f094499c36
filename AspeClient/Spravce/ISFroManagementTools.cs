using System;
using AspeSdilene.Enums;
namespace AspeClient.Spravce
{
    /// <summary>
    /// Pomocná třída pro práci s IS
    /// </summary>
    [Serializable()]
    internal class ISFroManagementTools
    {
        //Aktuálně zobrazená akce tools
        public TypeActionManagementTools SelectedType { get; set; }
    }
}
