/*
 * Holds every UI string for five languages in nested dictionaries, keyed first by language name
 * and then by string key, and picks the active language once from the device's system language.
 * The first GetString call, or an explicit Initialize, builds the tables, selects the language and
 * raises LanguageChanged; later calls only read. A system language with no table falls back to
 * English, and an unknown key yields the text "Missing" instead of throwing. All state is static,
 * so every caller shares one active language.
 */
using UnityEngine;
using System.Collections.Generic;

public class Localization
{
	/// <summary>
	/// False until Initialize starts; GetString checks it on every call.
	/// </summary>
	static bool isInitialized = false;
	/// <summary>
	/// Must match a table name added in LoadLanguages, because SetLanguage switches to it whenever
	/// the system language has no table.
	/// </summary>
	static string fallbackLanguage = "English";
	/// <summary>
	/// Empty until SetLanguage runs; after that it always names an existing table in locas.
	/// </summary>
	static string currLanguage = "";

	//dict with locas for each language
	static Dictionary<string, Dictionary<string, string>> locas;

	/// <summary>
	/// Raised only from SetLanguage, which runs once per process through Initialize, so a listener
	/// added later gets no call and must read its text itself when it subscribes.
	/// </summary>
	public static event EmptyEventHandler LanguageChanged;

	/// <summary>
	/// Looks the key up in the active language's table. Example: with German active, Btn_Back
	/// returns Zurück; an absent key such as Btn_Foo returns the literal Missing, so a wrong key
	/// shows on screen rather than throwing.
	/// </summary>
	public static string GetString(string key)
	{
		// Lazy start: the first lookup also picks the language and fires LanguageChanged before it
		// returns a value.
		if(!isInitialized){Initialize();}

		// Sentinel text NULL for a missing table set; after Initialize, locas exists and
		// currLanguage is one of its keys, so the indexer finds a table here.
		if(locas == null || locas[currLanguage] == null)
		{
			return "NULL";
		}

		// ContainsKey first keeps an unknown key from throwing KeyNotFoundException; nothing is
		// looked up in English, so a key missing from one language shows Missing there.
		if(locas[currLanguage].ContainsKey(key))
			return locas[currLanguage][key];
		else
			return "Missing";			
	}

	/// <summary>
	/// Public so a caller can build the tables before the first lookup; repeated calls return at
	/// once.
	/// </summary>
	public static void Initialize()
	{
		if(isInitialized){return;}

		// Set before the loading steps so that a LanguageChanged handler calling GetString during
		// SetLanguage does not start a second load.
		isInitialized = true;

		// Order matters: SetLanguage checks the chosen name against locas, so the tables must
		// exist first.
		LoadLanguages();
		// SetLanguage both picks currLanguage and fires LanguageChanged, so subscribers registered
		// before Initialize get their first refresh here.
		SetLanguage();
	}

	//Load the locas
	static void LoadLanguages()
	{
		// A new outer dictionary rebuilds every table from scratch; entries below use the indexer,
		// so a repeated key overwrites the earlier value instead of throwing.
		locas = new Dictionary<string, Dictionary<string, string>>();

		//////////////////START OF ENGLISH//////////////////
		locas["English"] = new Dictionary<string, string>();

		//title
		{
			//menu buttons
			locas["English"]["Btn_Play"] = "Play";
			// English also serves as the fallback table, but only for a system language with no
			// table at all; a key missing from another language is not filled in from here.
			locas["English"]["Btn_Leaderboard"] = "Highscore";
			locas["English"]["Btn_Achievements"] = "Archivements";
			locas["English"]["Btn_Exit"] = "Exit";

			//loading note
			locas["English"]["Note_Welcome"] = "Welcome";
			locas["English"]["Note_Google_Login_Success"] = "Logged in";
			locas["English"]["Note_Google_Login_Denied"] = "Login denied";
			locas["English"]["Note_Google_Login_Failed"] = "Login error";
			locas["English"]["Note_Google_Login_Achievements"] = "Login to see achievements";
			locas["English"]["Note_Google_Login_Leaderboard"] = "Login to see the highscore";

			locas["English"]["Note_Internet_Required"] = "Internet required";
		}

		//game screen
		{
			// The braces are plain scopes that group keys by screen; they add nothing at run time.
			locas["English"]["Btn_Name"] = "name";
			locas["English"]["Btn_TapToStart"] = "Tap to start";
		}

		//greeting card
		{
			// The angle brackets are part of the placeholder text itself.
			locas["English"]["Screen_GreetingCard_EnterName"] = "<Enter name>";
			// The trailing spaces here and in the next value keep a word gap when a name or phrase
			// is appended after them.
			locas["English"]["Screen_GreetingCard_GoodNight"] = "Good night, ";
			locas["English"]["Screen_GreetingCard_IWishYou"] = "I wish you ";
			// Singular and plural forms are separate keys; the caller chooses which one to use.
			locas["English"]["Screen_GreetingCard_SweetDream"] = "sweet dream";
			locas["English"]["Screen_GreetingCard_SweetDreams"] = "sweet dreams";

			// Share.StartShareScreenshot reads Subject and SubjectText for the share intent's
			// subject and text.
			locas["English"]["Screen_GreetingCard_Subject"] = "Greetings";
			locas["English"]["Screen_GreetingCard_SubjectText"] = "All the best for you :)";

			// Button labels are shared keys; a TextLocalizer with locaKey Btn_Back shows Back here
			// and Zurück on a German device.
			locas["English"]["Btn_GreetingCard"] = "Greeting Card";
			locas["English"]["Btn_Back"] = "Back";
			locas["English"]["Btn_Send"] = "Send";
		}

		//game over
		{
			locas["English"]["Screen_GameOver_Win"] = "Gratulations!";
			locas["English"]["Screen_GameOver_Lose"] = "Game Over!";

			locas["English"]["Screen_GameOver_Record"] = "Record:";
			locas["English"]["Screen_GameOver_YourDreams"] = "Your sweet dreams:";

			// Score texts exist only for the suffixes 0, 3, 10, 15, 20, 25, 35, 50, 75, 90, 100
			// and 101; a key built with any other number, such as Screen_GameOver_Score12, returns
			// Missing, so a caller must map a score onto one of these suffixes first.
			locas["English"]["Screen_GameOver_Score0"] = "Close to a nightmare";
			locas["English"]["Screen_GameOver_Score3"] = "You can't fall asleep like this";
			locas["English"]["Screen_GameOver_Score10"] = "Not enough to rest well";
			locas["English"]["Screen_GameOver_Score15"] = "Enough for a short night";
			locas["English"]["Screen_GameOver_Score20"] = "It will make it";
			locas["English"]["Screen_GameOver_Score25"] = "A pleasant night";
			locas["English"]["Screen_GameOver_Score35"] = "Almost like home";
			locas["English"]["Screen_GameOver_Score50"] = "A good rest";
			locas["English"]["Screen_GameOver_Score75"] = "Good night :)";
			locas["English"]["Screen_GameOver_Score90"] = "Too close to 100 to stop";
			locas["English"]["Screen_GameOver_Score100"] = "A great night is coming";
			// Score100 and Score101 are distinct keys; the suffix is just part of the text key,
			// and this class compares no numbers.
			locas["English"]["Screen_GameOver_Score101"] = "The sweetest dreams are waiting";

			locas["English"]["Screen_GameOver_GreetingCard"] = "Send your dreams to a person you like";
			locas["English"]["Screen_GameOver_AdToContinue_First"] = "Watch an Ad to get a life back";
			locas["English"]["Screen_GameOver_AdToContinue_Again"] = "Continue again disables highscore!";

			locas["English"]["Btn_Replay"] = "Replay";
			locas["English"]["Btn_Menu"] = "Menu";
			locas["English"]["Btn_Continue"] = "Continue";
		}

		//tutorial
		{
			locas["English"]["Screen_Tutorial_Jump"] = "Jump";
			locas["English"]["Screen_Tutorial_DoubleJump"] = "Double Jump";
			locas["English"]["Screen_Tutorial_PushDown"] = "Push down";
		}

		//////////////////END OF ENGLISH//////////////////

		//////////////////START OF GERMAN//////////////////
		locas["German"] = new Dictionary<string, string>();

		//title
		{
			//menu buttons
			locas["German"]["Btn_Play"] = "Spielen";
			// German lists the greeting card group before the game screen group, unlike English;
			// the order is irrelevant because every lookup is by key.
			locas["German"]["Btn_Leaderboard"] = "Siegertabelle";
			locas["German"]["Btn_Achievements"] = "Errungenschaften";
			locas["German"]["Btn_Exit"] = "Schließen";

			//loading note
			locas["German"]["Note_Welcome"] = "Willkommen";
			locas["German"]["Note_Google_Login_Success"] = "Eingeloggt";
			locas["German"]["Note_Google_Login_Denied"] = "Login abgelehnt";
			locas["German"]["Note_Google_Login_Failed"] = "Login Fehler";
			locas["German"]["Note_Google_Login_Achievements"] = "Errungenschaften erfordern Login";
			locas["German"]["Note_Google_Login_Leaderboard"] = "Siegerlieste erfordert Login";

			locas["German"]["Note_Internet_Required"] = "Internetverbindung erforderlich";
		}

		//greeting card
		{
			locas["German"]["Screen_GreetingCard_EnterName"] = "<Namen eingeben>";
			locas["German"]["Screen_GreetingCard_GoodNight"] = "Gute Nacht, ";
			locas["German"]["Screen_GreetingCard_IWishYou"] = "Ich wünsche dir ";
			locas["German"]["Screen_GreetingCard_SweetDream"] = "süßen Traum";
			locas["German"]["Screen_GreetingCard_SweetDreams"] = "süße Träume";

			locas["German"]["Screen_GreetingCard_Subject"] = "Grüße";
			locas["German"]["Screen_GreetingCard_SubjectText"] = "Liebste Grüße :)";

			locas["German"]["Btn_GreetingCard"] = "Grußkarte";
			locas["German"]["Btn_Back"] = "Zurück";
			locas["German"]["Btn_Send"] = "Senden";
		}

		//game screen
		{
			locas["German"]["Btn_Name"] = "Name";
			locas["German"]["Btn_TapToStart"] = "Berühren zum Starten";
		}
		//game over
		{
			locas["German"]["Screen_GameOver_Win"] = "Herzlichen Glückwunsch!";
			locas["German"]["Screen_GameOver_Lose"] = "Game Over!";

			locas["German"]["Screen_GameOver_Record"] = "Rekord:";
			locas["German"]["Screen_GameOver_YourDreams"] = "Deine süßen Träume:";

			// Same twelve score suffixes as English; each language must define every suffix a
			// caller can produce, or that score shows Missing.
			locas["German"]["Screen_GameOver_Score0"] = "Was ein Albtraum...";
			locas["German"]["Screen_GameOver_Score3"] = "So kannst du nicht schlafen gehen";
			locas["German"]["Screen_GameOver_Score10"] = "Das wird kein erholsamer Schlaf";
			locas["German"]["Screen_GameOver_Score15"] = "Es reicht für eine kurze Nacht";
			locas["German"]["Screen_GameOver_Score20"] = "Es wird wohl reichen";
			locas["German"]["Screen_GameOver_Score25"] = "Eine angenehme Nacht";
			locas["German"]["Screen_GameOver_Score35"] = "Fast wie zu Hause";
			locas["German"]["Screen_GameOver_Score50"] = "Erholsame Stunden erwarten dich";
			locas["German"]["Screen_GameOver_Score75"] = "Gute Nacht :)";
			locas["German"]["Screen_GameOver_Score90"] = "Fast hättest du die goldenen 100!";
			locas["German"]["Screen_GameOver_Score100"] = "Das wird eine großartige Nacht";
			locas["German"]["Screen_GameOver_Score101"] = "Die schönsten Träume warten schon";

			locas["German"]["Screen_GameOver_GreetingCard"] = "Sende deine Träume an einen Liebsten";
			locas["German"]["Screen_GameOver_AdToContinue_First"] = "Zeige Werbung und bekomme ein Leben zurück";
			locas["German"]["Screen_GameOver_AdToContinue_Again"] = "Nochmal fortfahren deaktiviert die Siegertabelle";

			locas["German"]["Btn_Replay"] = "Neustart";
			locas["German"]["Btn_Menu"] = "Menü";
			locas["German"]["Btn_Continue"] = "Fortfahren";
		}

		//tutorial
		{
			locas["German"]["Screen_Tutorial_Jump"] = "Sprung";
			locas["German"]["Screen_Tutorial_DoubleJump"] = "Doppel Sprung";
			locas["German"]["Screen_Tutorial_PushDown"] = "Sturz Flug";
		}

		//////////////////END OF GERMAN//////////////////


		//////////////////START OF DUTCH//////////////////
		locas["Dutch"] = new Dictionary<string, string>();

		//title
		{
			//menu buttons
			locas["Dutch"]["Btn_Play"] = "Speel";
			// The table names English, German, Dutch, Spanish and Portuguese equal SystemLanguage
			// enum names, which is how SetLanguage matches a device to a table.
			locas["Dutch"]["Btn_Leaderboard"] = "Highscore";
			locas["Dutch"]["Btn_Achievements"] = "Achievements";
			locas["Dutch"]["Btn_Exit"] = "Afsluiten";

			//loading note
			locas["Dutch"]["Note_Welcome"] = "Welkom";
			locas["Dutch"]["Note_Google_Login_Success"] = "Ingelogd";
			locas["Dutch"]["Note_Google_Login_Denied"] = "Niet ingelogd";
			locas["Dutch"]["Note_Google_Login_Failed"] = "Login foud";
			locas["Dutch"]["Note_Google_Login_Achievements"] = "Log in om achievements te zien";
			locas["Dutch"]["Note_Google_Login_Leaderboard"] = "Log in om highscores te zien";

			locas["Dutch"]["Note_Internet_Required"] = "Internet vereist";
		}

		//greeting card
		{
			locas["Dutch"]["Screen_GreetingCard_EnterName"] = "<Vul een name in>";
			locas["Dutch"]["Screen_GreetingCard_GoodNight"] = "Goedenacht, ";
			locas["Dutch"]["Screen_GreetingCard_IWishYou"] = "Ik wens je ";
			locas["Dutch"]["Screen_GreetingCard_SweetDream"] = "mooie droom";
			locas["Dutch"]["Screen_GreetingCard_SweetDreams"] = "mooie dromen";

			locas["Dutch"]["Screen_GreetingCard_Subject"] = "Gegroet";
			locas["Dutch"]["Screen_GreetingCard_SubjectText"] = "Het beste :)";

			locas["Dutch"]["Btn_GreetingCard"] = "Wenskaart";
			locas["Dutch"]["Btn_Back"] = "Terug";
			locas["Dutch"]["Btn_Send"] = "Verzenden";
		}

		//game screen
		{
			locas["Dutch"]["Btn_Name"] = "Naam";
			locas["Dutch"]["Btn_TapToStart"] = "Tap om te starten";
		}
		//game over
		{
			locas["Dutch"]["Screen_GameOver_Win"] = "Gefeliciteerd!";
			locas["Dutch"]["Screen_GameOver_Lose"] = "Game Over!";

			locas["Dutch"]["Screen_GameOver_Record"] = "Record:";
			locas["Dutch"]["Screen_GameOver_YourDreams"] = "Jouw mooie dromen:";

			locas["Dutch"]["Screen_GameOver_Score0"] = "Bijna een nachtmerrie...";
			locas["Dutch"]["Screen_GameOver_Score3"] = "Zo kun je niet in slaap vallen";
			locas["Dutch"]["Screen_GameOver_Score10"] = "Niet genoeg voor een goede nacht";
			locas["Dutch"]["Screen_GameOver_Score15"] = "Genoeg voor een korte nacht";
			locas["Dutch"]["Screen_GameOver_Score20"] = "Dit moet genoeg zijn...";
			locas["Dutch"]["Screen_GameOver_Score25"] = "Een prettige nacht";
			locas["Dutch"]["Screen_GameOver_Score35"] = "Net als thuis";
			locas["Dutch"]["Screen_GameOver_Score50"] = "Een goede nacht rust";
			locas["Dutch"]["Screen_GameOver_Score75"] = "Welterusten :)";
			locas["Dutch"]["Screen_GameOver_Score90"] = "Bijna 100! Niet stoppen!";
			locas["Dutch"]["Screen_GameOver_Score100"] = "Dit wordt een geweldige nacht";
			locas["Dutch"]["Screen_GameOver_Score101"] = "De mooiste dromen wachten op je";

			locas["Dutch"]["Screen_GameOver_GreetingCard"] = "Zend je dromen naar een vriend!";
			locas["Dutch"]["Screen_GameOver_AdToContinue_First"] = "Kijk een reclame om verder te gaan";
			locas["Dutch"]["Screen_GameOver_AdToContinue_Again"] = "Als je verder gaat worden highscores uitgeschakelt!";

			locas["Dutch"]["Btn_Replay"] = "Opnieuw";
			locas["Dutch"]["Btn_Menu"] = "Menu";
			locas["Dutch"]["Btn_Continue"] = "Verder gaan";
		}

		//tutorial
		{
			locas["Dutch"]["Screen_Tutorial_Jump"] = "Spring";
			locas["Dutch"]["Screen_Tutorial_DoubleJump"] = "Spring twee keer";
			locas["Dutch"]["Screen_Tutorial_PushDown"] = "Laten vallen";
		}

		//////////////////END OF DUTCH//////////////////

		//////////////////START OF SPANISH//////////////////
		locas["Spanish"] = new Dictionary<string, string>();

		//title
		{
			//menu buttons
			locas["Spanish"]["Btn_Play"] = "Jugar";
			locas["Spanish"]["Btn_Leaderboard"] = "Puntuaciones";
			locas["Spanish"]["Btn_Achievements"] = "Archivos";
			locas["Spanish"]["Btn_Exit"] = "Salir";

			//loading note
			locas["Spanish"]["Note_Welcome"] = "Bienvenido";
			locas["Spanish"]["Note_Google_Login_Success"] = "Sesión iniciada";
			locas["Spanish"]["Note_Google_Login_Denied"] = "Inicio de sesión denegado";
			locas["Spanish"]["Note_Google_Login_Failed"] = "Error de inicio de sesión";
			locas["Spanish"]["Note_Google_Login_Achievements"] = "Inicia sesión para ver los archivos";
			locas["Spanish"]["Note_Google_Login_Leaderboard"] = "Inicia sesión para ver las puntuaciones";

			locas["Spanish"]["Note_Internet_Required"] = "Se necesita internet";
		}

		//greeting card
		{
			locas["Spanish"]["Screen_GreetingCard_EnterName"] = "<Pon tu nombre>";
			locas["Spanish"]["Screen_GreetingCard_GoodNight"] = "Buenas noches, ";
			locas["Spanish"]["Screen_GreetingCard_IWishYou"] = "te deseo ";
			locas["Spanish"]["Screen_GreetingCard_SweetDream"] = "dulce sueño";
			locas["Spanish"]["Screen_GreetingCard_SweetDreams"] = "dulces sueños";

			locas["Spanish"]["Screen_GreetingCard_Subject"] = "Saludos";
			locas["Spanish"]["Screen_GreetingCard_SubjectText"] = "Te deseo lo mejor :)";

			locas["Spanish"]["Btn_GreetingCard"] = "Greeting card";
			locas["Spanish"]["Btn_Back"] = "Volver";
			locas["Spanish"]["Btn_Send"] = "Enviar";
		}

		//game screen
		{
			locas["Spanish"]["Btn_Name"] = "nombre";
			locas["Spanish"]["Btn_TapToStart"] = "Toca para empezar";
		}
		//game over
		{
			// Values with accents and inverted marks are ordinary strings; the font of the Text
			// that shows them must contain those glyphs.
			locas["Spanish"]["Screen_GameOver_Win"] = "¡Enhorabuena!";
			locas["Spanish"]["Screen_GameOver_Lose"] = "¡Fin de partida!";

			locas["Spanish"]["Screen_GameOver_Record"] = "Récord:";
			locas["Spanish"]["Screen_GameOver_YourDreams"] = "Tus dulces sueños:";

			locas["Spanish"]["Screen_GameOver_Score0"] = "Casi una pesadilla...";
			locas["Spanish"]["Screen_GameOver_Score3"] = "No puedes conciliar el sueño así";
			locas["Spanish"]["Screen_GameOver_Score10"] = "No has descansado lo suficiente";
			locas["Spanish"]["Screen_GameOver_Score15"] = "Suficiente para una noche corta";
			locas["Spanish"]["Screen_GameOver_Score20"] = "Será suficiente";
			locas["Spanish"]["Screen_GameOver_Score25"] = "Una noche placentera";
			locas["Spanish"]["Screen_GameOver_Score35"] = "Casi como en casa";
			locas["Spanish"]["Screen_GameOver_Score50"] = "Buen descanso";
			locas["Spanish"]["Screen_GameOver_Score75"] = "Buena noche :)";
			locas["Spanish"]["Screen_GameOver_Score90"] = "Casi llegas a 100";
			locas["Spanish"]["Screen_GameOver_Score100"] = "Se acerca a una gran noche";
			locas["Spanish"]["Screen_GameOver_Score101"] = "Esperan los sueños más dulces";

			locas["Spanish"]["Screen_GameOver_GreetingCard"] = "Envía tus sueños a quien quieras";
			locas["Spanish"]["Screen_GameOver_AdToContinue_First"] = "Ve un anuncio para ganar una vida";
			locas["Spanish"]["Screen_GameOver_AdToContinue_Again"] = "¡Si continuas perderás tu resultado!";

			locas["Spanish"]["Btn_Replay"] = "Volver a jugar";
			locas["Spanish"]["Btn_Menu"] = "Menu";
			locas["Spanish"]["Btn_Continue"] = "Continuar";
		}

		//tutorial
		{
			locas["Spanish"]["Screen_Tutorial_Jump"] = "Salto";
			locas["Spanish"]["Screen_Tutorial_DoubleJump"] = "Doble salto";
			locas["Spanish"]["Screen_Tutorial_PushDown"] = "Caida rápida";
		}

		//////////////////END OF SPANISH//////////////////

		//////////////////START OF PORTUGUESE//////////////////
		locas["Portuguese"] = new Dictionary<string, string>();

		//title
		{
			//menu buttons
			locas["Portuguese"]["Btn_Play"] = "Jogar";
			// Portuguese is the last table built; a new language needs its own block keyed by the
			// exact SystemLanguage name, for example French, or SetLanguage will not match it.
			locas["Portuguese"]["Btn_Leaderboard"] = "Pontuação";
			locas["Portuguese"]["Btn_Achievements"] = "Conquistas";
			locas["Portuguese"]["Btn_Exit"] = "Sair";

			//loading note
			locas["Portuguese"]["Note_Welcome"] = "Bem-vindo";
			locas["Portuguese"]["Note_Google_Login_Success"] = "Sessão iniciada";
			locas["Portuguese"]["Note_Google_Login_Denied"] = "Início de sessão recusado";
			locas["Portuguese"]["Note_Google_Login_Failed"] = "Erro ao iniciar sessão";
			locas["Portuguese"]["Note_Google_Login_Achievements"] = "Login para ver as Conquistas";
			locas["Portuguese"]["Note_Google_Login_Leaderboard"] = "Login para ver a Pontuação";
			locas["Portuguese"]["Note_Internet_Required"] = "É necessário ligação à Internet";
		}

		//greeting card
		{
			locas["Portuguese"]["Screen_GreetingCard_EnterName"] = "<Inserir nome>";
			locas["Portuguese"]["Screen_GreetingCard_GoodNight"] = "Boa Noite, ";
			locas["Portuguese"]["Screen_GreetingCard_IWishYou"] = "desejo-te ";
			locas["Portuguese"]["Screen_GreetingCard_SweetDream"] = "bom sonho";
			locas["Portuguese"]["Screen_GreetingCard_SweetDreams"] = "bons sonhos";

			locas["Portuguese"]["Screen_GreetingCard_Subject"] = "Saudações";
			locas["Portuguese"]["Screen_GreetingCard_SubjectText"] = "Tudo de melhor para ti :)";

			locas["Portuguese"]["Btn_GreetingCard"] = "Postal";
			locas["Portuguese"]["Btn_Back"] = "Voltar";
			locas["Portuguese"]["Btn_Send"] = "Enviar";
		}

		//game screen
		{
			locas["Portuguese"]["Btn_Name"] = "nome";
            locas["Portuguese"]["Btn_TapToStart"] = "Toca para começar";
		}
		//game over
		{
			locas["Portuguese"]["Screen_GameOver_Win"] = "Parabéns!";
			locas["Portuguese"]["Screen_GameOver_Lose"] = "Game Over!";

			locas["Portuguese"]["Screen_GameOver_Record"] = "Recorde:";
			locas["Portuguese"]["Screen_GameOver_YourDreams"] = "Os teus melhores sonhos:";

			locas["Portuguese"]["Screen_GameOver_Score0"] = "Quase um pesadelo";
			locas["Portuguese"]["Screen_GameOver_Score3"] = "Não podes adormecer assim";
			locas["Portuguese"]["Screen_GameOver_Score10"] = "Não chega para um bom descanso";
			locas["Portuguese"]["Screen_GameOver_Score15"] = "É suficiente para uma noite curta";
			locas["Portuguese"]["Screen_GameOver_Score20"] = "Terá de servir";
			locas["Portuguese"]["Screen_GameOver_Score25"] = "Uma noite agradável";
			locas["Portuguese"]["Screen_GameOver_Score35"] = "Quase como em casa";
			locas["Portuguese"]["Screen_GameOver_Score50"] = "Bom descanso";
			locas["Portuguese"]["Screen_GameOver_Score75"] = "Boa noite :)";
			locas["Portuguese"]["Screen_GameOver_Score90"] = "Demasiado perto de 100 para desistires";
			locas["Portuguese"]["Screen_GameOver_Score100"] = "Uma grande noite está a chegar";
			locas["Portuguese"]["Screen_GameOver_Score101"] = "Os melhores sonhos esperam por ti";

			locas["Portuguese"]["Screen_GameOver_GreetingCard"] = "Envia os teus sonhos para uma pessoa que gostes";
			locas["Portuguese"]["Screen_GameOver_AdToContinue_First"] = "Vê um anúncio para ganhares uma vida";
			locas["Portuguese"]["Screen_GameOver_AdToContinue_Again"] = "Continuar outra vez não contará para a pontuação";

			locas["Portuguese"]["Btn_Replay"] = "Jogar de novo";
			locas["Portuguese"]["Btn_Menu"] = "Menu";
			locas["Portuguese"]["Btn_Continue"] = "Continua";
		}

		//tutorial
		{
			locas["Portuguese"]["Screen_Tutorial_Jump"] = "Salto";
			locas["Portuguese"]["Screen_Tutorial_DoubleJump"] = "Duplo Salto";
			locas["Portuguese"]["Screen_Tutorial_PushDown"] = "Queda rápida";
		}

		//////////////////END OF PORTUGUESE//////////////////



}
	
	/// <summary>
	/// Private and reached only from Initialize, which runs once, so the language is picked a
	/// single time per process.
	/// </summary>
	static void SetLanguage()
	{
		// SystemLanguage.ToString yields enum names such as German or Spanish, which double as
		// table keys here; a French device gives French.
		currLanguage = Application.systemLanguage.ToString();
		Debug.Log("Application.systemLanguage: " + currLanguage);

		// Example: French is not a key, so currLanguage becomes English; German stays German.
		if(!locas.ContainsKey(currLanguage))
		{
			currLanguage = fallbackLanguage;
		}

		// Fired even when the fallback was chosen, so listeners always refresh after
		// initialization.
		TriggerLanguageChange();
	}

	/// <summary>
	/// Raises LanguageChanged only when it has subscribers; an event field with none is null, and
	/// invoking it would throw NullReferenceException.
	/// </summary>
	static void TriggerLanguageChange()
	{
		if(LanguageChanged != null)
		{
			// Handlers run synchronously, before SetLanguage returns.
			LanguageChanged();
		}
	}

}
