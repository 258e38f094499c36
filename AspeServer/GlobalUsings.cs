// Jádro i SpravceTabulek píší výčty AspeSdilene.Enums jako Enums.X.
global using Enums = AspeSdilene.Enums;
