/*
 * Detects the end of a run, when the player drops below a height or the death flag is set. It then
 * freezes the run's score values and fills the in-world score texts. It adds run totals and
 * personal bests to PlayerPrefs, submits stats to the host page through Application.ExternalCall,
 * and sends one session record through PushSession. Everything happens in finelivello, which sets
 * livellofinito from 0 to 1; that flag stops the work from repeating and turns on the OnGUI
 * summary. After five seconds it counts a fall and reloads the LOADING scene, except in scene 8.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoadAndScore_mysql : MonoBehaviour
{
	public GUISkin mySkin;
	public int livello;
	/// <summary>
	/// World y below which the run ends; compared with giocatore's position every frame in Update.
	/// </summary>
	public int altezzamorte;
	public Transform giocatore;
	public Camera scorecamera;
	public TextMesh testovelocita;
	public TextMesh testodistanza;
	public TextMesh testobonus;
	public TextMesh testogold;
	public TextMesh testopunti;
	public Color colorgold;
	public Color colorbonus;
	/// <summary>
	/// 0 while playing and 1 once finelivello has run; it gates both the coroutine body and the
	/// on-screen summary.
	/// </summary>
	public int livellofinito;
	/// <summary>
	/// Static copies of the score and dot count, taken once at the end of the run, so later changes
	/// in Valori or NewScore do not change the summary.
	/// </summary>
	public static int punteggio;
	public static int bonus;
	public FadeAndLoad FadeAndLoad;
	public ba PushSession;
	/// <summary>
	/// Start and end timestamps, held as boxed DateTime values and passed unchanged to PushSession.
	/// </summary>
	private object session_start_local;
	private object session_end_local;
	/// <summary>
	/// Set to 1 when FadeAndLoad.impatto is nonzero and to 0 otherwise, just before the session
	/// push.
	/// </summary>
	public int isLevelComplete;

	public virtual void Start()
	{
		scorecamera.enabled = false;
		// Taken when the component starts, so the session spans from scene start to the end of the
		// run.
		session_start_local = System.DateTime.Now;
	}

	public virtual void Update()
	{
		if (Input.GetButton("Restart") && !PauseTime.paused)
		{
			Application.LoadLevel("LOADING");
		}
		// The condition stays true on every frame after death, so a new coroutine starts each
		// frame; only the first does work, because of the livellofinito guard in finelivello.
		if (giocatore.position.y < altezzamorte || Death.dead)
		{
			StartCoroutine_Auto(finelivello());
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		// Each box is 1.5 units wide, a quarter of the screen, and centred: at width 1200, unit is
		// 200, the box is 300 wide and x is 600-150=450.
		int unit = Screen.width / 6;
		float top = Screen.height / 3;
		// Style sizes scale with screen height: at 800 px, the height is 40, the font is 26 and
		// the padding is 5, all by integer division.
		GUI.skin.customStyles[19].fixedHeight = Screen.height / 20;
		GUI.skin.customStyles[19].fontSize = Screen.height / 30;
		GUI.skin.customStyles[19].padding.top = Screen.height / 140;
		GUI.skin.customStyles[8].fontSize = Screen.height / 30;
		GUI.skin.customStyles[8].padding.top = Screen.height / 140;
		GUI.skin.customStyles[25].fontSize = Screen.height / 50;
		// The summary appears only after finelivello has set the flag, and never in scene index 8.
		if (livellofinito == 1 && Application.loadedLevel != 8)
		{
			// Rows are height/20 tall with a height/80 gap: at 800 px, top is 266 (800/3
			// truncated) and row k sits at 266+50k.
			GUI.Button(new Rect(Screen.width / 2 - (int) (1.5f * unit / 2f), top, 1.5f * unit, Screen.height / 20), Valori.velocita.ToString("0.0") + " m/s", "newscore");
			GUI.Button(new Rect(Screen.width / 2 - (int) (1.5f * unit / 2f), top + Screen.height / 20 + Screen.height / 80, 1.5f * unit, Screen.height / 20), Valori.distanza.ToString("0.0") + " m", "newscore");
			GUI.Button(new Rect(Screen.width / 2 - (int) (1.5f * unit / 2f), top + 2 * (Screen.height / 20) + 2 * (Screen.height / 80), 1.5f * unit, Screen.height / 20), bonus.ToString("0") + " dots", "newscore");
			GUI.Button(new Rect(Screen.width / 2 - (int) (1.5f * unit / 2f), top + 3 * (Screen.height / 20) + 3 * (Screen.height / 80), 1.5f * unit, Screen.height / 20), SonicBoom.gold.ToString() + " gold", "newscore");
			GUI.Button(new Rect(Screen.width / 2 - (int) (1.5f * unit / 2f), top + 4 * (Screen.height / 20) + 4 * (Screen.height / 80), 1.5f * unit, Screen.height / 20), punteggio.ToString() + " pts", "menutitle");
			GUI.Button(new Rect(Screen.width / 2 - (int) (1.5f * unit / 2f), top + 5 * (Screen.height / 20) + 5 * (Screen.height / 80), 1.5f * unit, Screen.height / 20), "Press R to retry", "button3");
		}
	}

	public virtual IEnumerator finelivello()
	{
		// Makes every later start of this coroutine a no-op, so stats and PlayerPrefs totals are
		// added once per run.
		if (livellofinito == 0)
		{
			bonus = NewScore.bonusPoints;
			punteggio = Valori.punteggio;
			livellofinito = 1;
			testovelocita.text = Valori.velocita.ToString("0.0");
			testodistanza.text = Valori.distanza.ToString("0.0");
			testobonus.text = bonus.ToString("0") + " = " + Valori.puntiBonus;
			testogold.text = SonicBoom.gold.ToString();
			testopunti.text = punteggio.ToString();
			// Lifetime totals add this run's values to the stored ones; a missing key reads as 0,
			// so the first run starts the total.
			PlayerPrefs.SetInt("totalDistance", PlayerPrefs.GetInt("totalDistance") + Valori.distanza);
			Application.ExternalCall("kongregate.stats.submit", new object[]
			{
				"Total Distance",
				Valori.distanza
			});
			PlayerPrefs.SetInt("totalGold", PlayerPrefs.GetInt("totalGold") + SonicBoom.gold);
			Application.ExternalCall("kongregate.stats.submit", new object[]
			{
				"Total Gold",
				SonicBoom.gold
			});
			PlayerPrefs.SetInt("totalDots", PlayerPrefs.GetInt("totalDots") + bonus);
			Application.ExternalCall("kongregate.stats.submit", new object[]
			{
				"Total Dots",
				bonus
			});
			// The stored best gold changes only when this run beats it, but the Max Gold
			// submission below always sends this run's gold.
			if (SonicBoom.gold > PlayerPrefs.GetInt("bestGold"))
			{
				PlayerPrefs.SetInt("bestGold", SonicBoom.gold);
			}
			Application.ExternalCall("kongregate.stats.submit", new object[]
			{
				"Max Gold",
				SonicBoom.gold
			});
			// Top speed is read from the stored float and truncated to int, not taken from this
			// run's Valori.velocita.
			Application.ExternalCall("kongregate.stats.submit", new object[]
			{
				"Top Speed",
				(int) PlayerPrefs.GetFloat("topSpeed")
			});
			session_end_local = System.DateTime.Now;
			object isHighQuality = null;
			// A quality of "low" gives 0, and any other value, including an unset key, gives 1.
			if (PlayerPrefs.GetString("quality") == "low")
			{
				isHighQuality = 0;
			}
			else
			{
				isHighQuality = 1;
			}
			object isHandsOn = null;
			// Inverted flag: a Hands value of 0, which is also what an unset key returns, reports
			// 1.
			if (PlayerPrefs.GetInt("Hands") == 0)
			{
				isHandsOn = 1;
			}
			else
			{
				isHandsOn = 0;
			}
			object isPure = null;
			if (PlayerPrefs.GetString("Skin") == "pure")
			{
				isPure = 1;
			}
			else
			{
				isPure = 0;
			}
			int control_id = 1;
			// "Normal" gives 2 and any other value gives 3; the initial 1 is always overwritten.
			if (PlayerPrefs.GetString("Controls") == "Normal")
			{
				control_id = 2;
			}
			else
			{
				control_id = 3;
			}
			int level_id = 1;
			// Scenes 1 to 8 map to their index plus one, so scene 5 gives 6; scene 0 and anything
			// above 8 give 1.
			switch (Application.loadedLevel)
			{
				case 1:
					level_id = 2;
					break;
				case 2:
					level_id = 3;
					break;
				case 3:
					level_id = 4;
					break;
				case 4:
					level_id = 5;
					break;
				case 5:
					level_id = 6;
					break;
				case 6:
					level_id = 7;
					break;
				case 7:
					level_id = 8;
					break;
				case 8:
					level_id = 9;
					break;
				default:
					level_id = 1;
					break;
			}
			int difficulty_id = 1;
			// Lento, Forte and Furioso give 2, 3 and 4; an unset or unknown difficulty gives 1.
			switch (PlayerPrefs.GetString("Difficulty"))
			{
				case "Lento":
					difficulty_id = 2;
					break;
				case "Forte":
					difficulty_id = 3;
					break;
				case "Furioso":
					difficulty_id = 4;
					break;
				default:
					difficulty_id = 1;
					break;
			}
			if (FadeAndLoad.impatto == 0)
			{
				isLevelComplete = 0;
			}
			else
			{
				isLevelComplete = 1;
			}
			// The arguments are positional, so their order must match PushSession's parameter
			// list; the timestamps are the boxed values captured in Start and just above.
			PushSession.PushSession(session_start_local, SystemInfo.graphicsDeviceName, SystemInfo.graphicsShaderLevel, isHighQuality, isPure, login_script.user_id_volatile, control_id, level_id, difficulty_id, isHandsOn, isLevelComplete, punteggio, Valori.velocita, Valori.distanza, SonicBoom.gold, bonus, session_end_local);
			// Best-score keys end in -1, -2 and -3 for Lento, Forte and Furioso; only a strictly
			// higher score replaces the stored one, and a new best adds a "best!" line to
			// testopunti.
			if (PlayerPrefs.GetString("Difficulty") == "Lento")
			{
				if (Application.loadedLevel == 1 && punteggio > PlayerPrefs.GetInt("score1-1"))
				{
					PlayerPrefs.SetInt("score1-1", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
				if (Application.loadedLevel == 2 && punteggio > PlayerPrefs.GetInt("score2-1"))
				{
					PlayerPrefs.SetInt("score2-1", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
				if (Application.loadedLevel == 3)
				{
					if (punteggio > PlayerPrefs.GetInt("score3-1"))
					{
						PlayerPrefs.SetInt("score3-1", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					// Scenes 3 and 4 submit to a leaderboard chosen by skin: "complex" uses the
					// plain name and any other skin uses the Pure name.
					if (PlayerPrefs.GetString("Skin") == "complex")
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cairoli - Adagio",
							punteggio
						});
					}
					else
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cairoli Pure - Adagio",
							punteggio
						});
					}
				}
				if (Application.loadedLevel == 4)
				{
					if (punteggio > PlayerPrefs.GetInt("score4-1"))
					{
						PlayerPrefs.SetInt("score4-1", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					if (PlayerPrefs.GetString("Skin") == "complex")
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cadorna - Adagio",
							punteggio
						});
					}
					else
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cadorna Pure - Adagio",
							punteggio
						});
					}
				}
				// The endless scene submits its score on every run, whether or not it is a new
				// best.
				if (Application.loadedLevel == 5)
				{
					Application.ExternalCall("kongregate.stats.submit", new object[]
					{
						"Endless - Adagio",
						punteggio
					});
					if (punteggio > PlayerPrefs.GetInt("random-1"))
					{
						PlayerPrefs.SetInt("random-1", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					// Two thresholds: above 10000 only stores the completion flag, and above 20000
					// also submits the completion stat. For example, 15000 sets the flag only,
					// while 25000 does both.
					if (punteggio > 10000)
					{
						PlayerPrefs.SetInt("completeRandom-1", 1);
						if (punteggio > 20000)
						{
							Application.ExternalCall("kongregate.stats.submit", new object[]
							{
								"Endless - Adagio Complete",
								1
							});
						}
					}
				}
				// Scene 6 keeps its own best under bonus-1 and submits nothing.
				if (Application.loadedLevel == 6 && punteggio > PlayerPrefs.GetInt("bonus-1"))
				{
					PlayerPrefs.SetInt("bonus-1", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
			}
			// Same per-scene rules as Lento, with -2 keys and Energico leaderboard names.
			if (PlayerPrefs.GetString("Difficulty") == "Forte")
			{
				if (Application.loadedLevel == 1 && punteggio > PlayerPrefs.GetInt("score1-2"))
				{
					PlayerPrefs.SetInt("score1-2", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
				if (Application.loadedLevel == 2 && punteggio > PlayerPrefs.GetInt("score2-2"))
				{
					PlayerPrefs.SetInt("score2-2", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
				if (Application.loadedLevel == 3)
				{
					if (punteggio > PlayerPrefs.GetInt("score3-2"))
					{
						PlayerPrefs.SetInt("score3-2", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					if (PlayerPrefs.GetString("Skin") == "complex")
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cairoli - Energico",
							punteggio
						});
					}
					else
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cairoli Pure - Energico",
							punteggio
						});
					}
				}
				if (Application.loadedLevel == 4)
				{
					if (punteggio > PlayerPrefs.GetInt("score4-2"))
					{
						PlayerPrefs.SetInt("score4-2", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					if (PlayerPrefs.GetString("Skin") == "complex")
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cadorna - Energico",
							punteggio
						});
					}
					else
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cadorna Pure - Energico",
							punteggio
						});
					}
				}
				if (Application.loadedLevel == 5)
				{
					Application.ExternalCall("kongregate.stats.submit", new object[]
					{
						"Endless - Energico",
						punteggio
					});
					if (punteggio > PlayerPrefs.GetInt("random-2"))
					{
						PlayerPrefs.SetInt("random-2", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					if (punteggio > 10000)
					{
						PlayerPrefs.SetInt("completeRandom-2", 1);
						if (punteggio > 20000)
						{
							Application.ExternalCall("kongregate.stats.submit", new object[]
							{
								"Endless - Energico Complete",
								1
							});
						}
					}
				}
				if (Application.loadedLevel == 6 && punteggio > PlayerPrefs.GetInt("bonus-2"))
				{
					PlayerPrefs.SetInt("bonus-2", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
			}
			// Same per-scene rules again, with -3 keys and Furioso leaderboard names.
			if (PlayerPrefs.GetString("Difficulty") == "Furioso")
			{
				if (Application.loadedLevel == 1 && punteggio > PlayerPrefs.GetInt("score1-3"))
				{
					PlayerPrefs.SetInt("score1-3", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
				if (Application.loadedLevel == 2 && punteggio > PlayerPrefs.GetInt("score2-3"))
				{
					PlayerPrefs.SetInt("score2-3", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
				if (Application.loadedLevel == 3)
				{
					if (punteggio > PlayerPrefs.GetInt("score3-3"))
					{
						PlayerPrefs.SetInt("score3-3", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					if (PlayerPrefs.GetString("Skin") == "complex")
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cairoli - Furioso",
							punteggio
						});
					}
					else
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cairoli Pure - Furioso",
							punteggio
						});
					}
				}
				if (Application.loadedLevel == 4)
				{
					if (punteggio > PlayerPrefs.GetInt("score4-3"))
					{
						PlayerPrefs.SetInt("score4-3", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					if (PlayerPrefs.GetString("Skin") == "complex")
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cadorna - Furioso",
							punteggio
						});
					}
					else
					{
						Application.ExternalCall("kongregate.stats.submit", new object[]
						{
							"Cadorna Pure - Furioso",
							punteggio
						});
					}
				}
				if (Application.loadedLevel == 5)
				{
					Application.ExternalCall("kongregate.stats.submit", new object[]
					{
						"Endless - Furioso",
						punteggio
					});
					if (punteggio > PlayerPrefs.GetInt("random-3"))
					{
						PlayerPrefs.SetInt("random-3", punteggio);
						testopunti.text = punteggio.ToString() + "\n best!";
					}
					if (punteggio > 10000)
					{
						PlayerPrefs.SetInt("completeRandom-3", 1);
						if (punteggio > 20000)
						{
							Application.ExternalCall("kongregate.stats.submit", new object[]
							{
								"Endless - Furioso Complete",
								1
							});
						}
					}
				}
				if (Application.loadedLevel == 6 && punteggio > PlayerPrefs.GetInt("bonus-3"))
				{
					PlayerPrefs.SetInt("bonus-3", punteggio);
					testopunti.text = punteggio.ToString() + "\n best!";
				}
			}
			// Recolours the gold and dot texts once the values are final.
			testogold.renderer.material.color = colorgold;
			testobonus.renderer.material.color = colorbonus;
			// Keeps the summary on screen for five seconds before the scene changes.
			yield return new WaitForSeconds(5);
			// Scene 8 stays loaded after the wait: no fall is counted and nothing reloads.
			if (Application.loadedLevel != 8)
			{
				PlayerPrefs.SetInt("fallen", PlayerPrefs.GetInt("fallen") + 1);
				Application.ExternalCall("kongregate.stats.submit", new object[]
				{
					"Fallen",
					1
				});
				Application.LoadLevel("LOADING");
			}
		}
	}

	public virtual void Main()
	{
	}
}
