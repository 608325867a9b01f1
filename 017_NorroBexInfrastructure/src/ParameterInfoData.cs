/*
 * Two structs with the same string fields No, Value, Size and BTOFlag; every value is kept as
 * text, so callers must parse it.
 */
namespace NorroBex.Infrastructure
{
    public struct ParameterInfoData
    {
        public string No;  //　Parameter 

        public string Value;   //Paramater　value

        public string Size;

        public string BTOFlag;
    }

    public struct ParameterInfoDataTest
    {
       
        public string No;  

        public string Value;   //Paramater　value

       
        public string Size;

        
        public string BTOFlag;
    }
}
