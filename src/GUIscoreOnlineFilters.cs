// The filters of GUIscoreOnline's leaderboard. The script sends the second character of each
// value's name as the id that the server takes.

public enum timewindow { T0Sempre, T1Oggi, T2Settimana, T3Mese }

// The ids of LoadAndScore_mysql's difficulty_id.
public enum difficulty { D1Nessuna, D2Lento, D3Forte, D4Furioso }

// The ids of LoadAndScore_mysql's level_id, the scene plus one.
public enum level { L1Altro, L2Livello1, L3Livello2, L4Livello3, L5Livello4, L6Livello5, L7Livello6, L8Livello7, L9Livello8 }

public enum find_me { F0No, F1Si }
