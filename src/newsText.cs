/*
 * Runs a news ticker on a TextMesh. Start picks the headline array for the loaded level, or the
 * player's name headline, and NextLine advances through it every delay seconds, wrapping back to
 * the start. Entries 1 and 3 are never written by NextLine; instead, Update rewrites them every
 * frame with the live Score.score count. WriteNews must run before the level choice, because it
 * builds the arrays that are picked.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class newsText : UnityEngine.MonoBehaviour
{
    // in seconds
    private float delay;

    private int linenumber;

    public UnityEngine.TextMesh teksti;

    public bool usePlayerName;

    public string[] news;

    public string[] mall;

    public string[] suburbia;

    public string[] cemetery;

    public string[] highway;

    public string[] square;

    private int scorecheck;

    private string namecache;

    public newsText()
    {
        delay = 10;
    }

    public virtual void Start()
    {
        // Any TextMesh assigned in the inspector is replaced by the one on this object.
        teksti = (UnityEngine.TextMesh)gameObject.GetComponent(typeof(UnityEngine.TextMesh));
        // The name is read once here, so a name change during the level does not reach the
        // headlines.
        namecache = UnityEngine.PlayerPrefs.GetString("RecordName");
        WriteNews();
        // With usePlayerName set, news is never assigned: the player's headline stays, and only
        // an array filled in from the inspector cycles after it.
        if (usePlayerName)
        {
            if (UnityEngine.Application.loadedLevelName == "mall")
            {
                teksti.text = RuntimeServices.op_Addition(UnityEngine.PlayerPrefs.GetString("RecordName"), " CAUSES HAVOC AT NEARBY MALL!");
            }
            else
            {
                teksti.text = RuntimeServices.op_Addition(UnityEngine.PlayerPrefs.GetString("RecordName"), " CAUSES HAVOC AT NEARBY MALL!");
            }
        }
        else
        {
            if (UnityEngine.Application.loadedLevelName == "mall")
            {
                news = mall;
            }
            else if (UnityEngine.Application.loadedLevelName == "suburbia")
            {
                news = suburbia;
            }
            else if (UnityEngine.Application.loadedLevelName == "cemetery")
            {
                news = cemetery;
            }
            else if (UnityEngine.Application.loadedLevelName == "highway")
            {
                news = highway;
            }
            else if (UnityEngine.Application.loadedLevelName == "square")
            {
                news = square;
            }
            else
            {
                // Unknown level names fall back to the mall headlines.
                news = mall;
            }
        }

        linenumber = 0;
        if (!usePlayerName) teksti.text = news[linenumber];
        // Without an array, no repeat is scheduled, so linenumber stays 0 and Update never
        // rewrites the text.
        if (news != null) InvokeRepeating("NextLine", delay, delay);
    }

    public virtual void Update()
    {
        // While a score line is showing, this overwrites the text every frame. As a result, the
        // WriteNews entries at 1 and 3 never appear, and the count tracks wrecks as they happen.
        if ((linenumber == 1) || linenumber == 3)
        {
            teksti.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED...");
        }
    }

    public virtual void NextLine()
    {
        // Example with four entries: 0, 1, 2, 3, then back to 0, each shown for delay seconds (10
        // by default). A one-entry array stays at 0.
        if (linenumber < (news.Length - 1))
        {
            linenumber++;
        }
        else
        {
            linenumber = 0;
        }

        if (!((linenumber == 1) || (linenumber == 3)))
        {
            teksti.text = news[linenumber];
        }
    }

    public virtual void WriteNews()
    {
        // Every level gets four lines in the same pattern: headline, score, recognised name,
        // score. The score entries capture Score.score at the moment of this call.
        mall = new string[4];
            mall[0] = "UNIDENTIFIED VEHICLE CAUSES HAVOC AT NEARBY MALL!";
            mall[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");
            mall[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("DRIVER HAS BEEN RECOGNIZED AS ", namecache), ". GET HIM!");
            mall[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");

        suburbia = new string[4];
            suburbia[0] = "MUSCLE CAR FLEES POLICE AT SUBURBAN NEIGHBORHOODS!";
            suburbia[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");
            suburbia[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("DRIVER HAS BEEN RECOGNIZED AS ", namecache), ". GET HIM!");
            suburbia[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");

        cemetery = new string[4];
            cemetery[0] = "CHAOS AT THE GRAVEYARD! DEAD ARE ALIVE!";
            cemetery[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");
            cemetery[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("DRIVER HAS BEEN RECOGNIZED AS ", namecache), ". GET HIM!");
            cemetery[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");

        highway = new string[4];
            highway[0] = "HIGHWAY PANIC! KLEINBUS CAUSES CHAOS!";
            highway[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");
            highway[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("DRIVER HAS BEEN RECOGNIZED AS ", namecache), ". GET HIM!");
            highway[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");

        square = new string[4];
            square[0] = "RICKSHAW MOPED FACES OFF TANKS AT THE SQUARE!";
            square[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");
            square[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("DRIVER HAS BEEN RECOGNIZED AS ", namecache), ". GET HIM!");
            square[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("STILL CHASING HIM, ", Score.score), " POLICE CARS WRECKED..");
    }

    public new virtual void Main()
    {
    }
}
