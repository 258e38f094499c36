/*
 * Base for detail DTOs, adding the integer Kod to DtoDataBase.
 */
namespace modulTechnologickyModel
{
    public class Ciselnik_Det_Dto_Base : DtoDataBase
    {
        public int Kod { get; set; }
    }
    
}
