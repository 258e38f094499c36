// Testy (tests/Server/HarmonogramTests.cs) volají části modulu harmonogramu, které běží bez
// SQL Serveru (sestavení výsledků z DataSetu, porovnání razítek, řádek číselníku přerušení).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AspeTests")]
