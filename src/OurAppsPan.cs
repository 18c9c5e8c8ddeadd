/*
 * Shows a paged panel of other games fetched from the web. Start downloads an XML list into
 * GameInfoSet, then fetches each entry's picture in turn into gameImage, and the two lists are
 * matched by index. Update recomputes the panel rectangles from the screen size each frame. OnGUI
 * draws a button that opens the panel, then the game buttons, page arrows and a close button.
 * Clicking a game passes its GameInfo string to Application.OpenURL.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;

public class OurAppsPan : MonoBehaviour {
	public float border;
	private Rect ButPosition;
	//textures
	public List<Texture> gameImage;
	public Texture boxImg, tCloseBut, ourGamesBut;
	private Texture tLBut, tRBut;
	//GUI styles array objects and others
	public GUIStyle gsmystyle, gsLBut, gsRBut, gsCloseBut;




	public float ButScale = 0.1f;
	public Vector2 ButPos = new Vector2(0.2f, 0.2f);

	public static bool  Active ;
	public bool ActivateOurGames = true;





	//Image collections and buttoms
	List<mdl_GameInfo> GameInfoSet = new List<mdl_GameInfo>();
	
	//gui items massive

	
	Rect fade = new Rect(0, 0, Screen.width, Screen.height);
	Rect box = new Rect(Screen.width/10, Screen.height/10, Screen.width*0.8f, Screen.height*0.8f);
	
	//some general values for all games
	
	int GamesPerPage = 8;//normal game buttons per page. can be 8 or 10
	
	int pages;
	int currentPage;
	
	//parameters slightly responsible for changing from 8 to 10 butts
	float slotCellPercent = 0.17f;
	float slotSpacePercent = 0.04f;
	float slotBorderPercent = 0.1f;
	float boxSize;
	bool showGames = false;
	
	/// <summary>
	/// Set once the XML is parsed, before any picture has arrived; ShowGames copes by stopping at
	/// gameImage.Count.
	/// </summary>
	bool downloaded = false;
	
	public string url = "http://apps.example/games/OurApps.xml";
	string xmlText = string.Empty;

	bool horizontal = true;//to define case of camera landscape or portrait
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(LoadXML());
	}
	
	IEnumerator LoadXML()
	{
		WWW www = new WWW(url);
		yield return www;
		// On a failed download only the error is logged and downloaded stays false, so nothing is
		// drawn.
		if (www.error == null)
		{
            xmlText = www.text;
            GetGames();
			downloaded = true;
		}else
		{
			Debug.Log("ERROR: "+www.error);
		}
	}
	void GetGames()
	{
        mdl_GameInfo[] games = Utils.XMLSerializator<mdl_GameInfo[]>.Deserialize(xmlText);
		
		foreach(mdl_GameInfo g in games)
		{
			GameInfoSet.Add(g);
		}
		StartCoroutine(GetTextures());
	}

	IEnumerator GetTextures()
	{
		foreach(mdl_GameInfo gi in GameInfoSet)
		{
			WWW www = new WWW(gi.PictUrl);
			// Pictures load one after another. gameImage must start empty for its indexes to line
			// up with GameInfoSet.
			yield return www;
			
			gameImage.Add(www.texture);
		}
		print("All "+gameImage.Count+" textures are successfuly loaded");
	}

	// Update is called once per frame
	void Update () 
	{
		if (downloaded && active) 
		{
			Active = ActivateOurGames;
			// A square screen matches neither branch, so horizontal keeps its last value.
			if(Screen.width > Screen.height)
			{
				horizontal = true;
			}
			else if (Screen.width < Screen.height)
			{
				horizontal = false;
			}
			
			fade = new Rect(0, 0, Screen.width, Screen.height);
			// The box is inset by the border fraction on each side: border 0.1 on 1920x1080 gives
			// x 192, y 108, width 1536, height 864.
			box = new Rect(Screen.width*border, Screen.height*border, Screen.width*(1-border*2), Screen.height*(1-border*2));
			
			ButPosition = new Rect(Screen.width*ButPos.x, Screen.height*ButPos.y, Screen.width*ButScale, Screen.width*ButScale);
			
			// boxSize is the box height in landscape and its width in portrait; it sizes the arrow
			// and close buttons.
			if(horizontal)
			{
				boxSize = box.size.y;
			}
			else
			{
				boxSize = box.size.x;
			}
		}
			
	}
	
	int GetThePages()
	{	
		// Ceiling division: 13 games at 8 per page give 2 pages, 16 give 2, and none give 0.
		if(GameInfoSet.Count % GamesPerPage > 0)
		{
			return GameInfoSet.Count/GamesPerPage + 1;
		}
		else if(GameInfoSet.Count % GamesPerPage == 0)
		{
			return GameInfoSet.Count/GamesPerPage;
		}
		else
			return 0;
	}
	
	int GetGamesQuantityInPage(int i)
	{
		// Takes a zero-based page and counts one-based. Page 1 of 13 games becomes 2, and 2*8 = 16
		// exceeds 13, so it holds 13 % 8 = 5 games. A page out of range holds 0.
		i++;
		if(i > GetThePages() || i < 1)
		{
			return 0;
		}
		else if (i*GamesPerPage > GameInfoSet.Count)
		{
			return GameInfoSet.Count % GamesPerPage;
		}
		else return GamesPerPage;
	}
		
		
	void OnGUI () 
	{
		if(downloaded && ActivateOurGames)
		{
			//show button to expose games
			if(showGames == false)
			{
				// The open button shows only while the panel is closed, so a click always opens
				// it.
				if(GUI.Button(ButPosition, ourGamesBut, gsmystyle ))
				{
					if(showGames == true)
						showGames = false;
					else
						showGames = true;
				}
			}					
			
			if(showGames)
			{
				ShowGames();
			}//if showgames == true
			
			//prev, niext, close buttons
			if(showGames)
			{
				ShowArrows();
			}		
				
			if(showGames)
			{
				CloseBut();
			}
		}
	}
	
	void ShowArrows()
	{
		//prev page
		if(currentPage != 0){
			// Previous is hidden on the first page and next on the last. Both sit in the bottom
			// band of the box, with sides of boxSize/10.
			if(GUI.Button(new Rect((box.position.x) + box.size.x*0.25f  - (box.size.x*0.1f),  (box.position.y + box.size.y) - boxSize*0.1f, boxSize*1/10, boxSize*1/10), tLBut, gsLBut))//below the box
			{
				currentPage--;
			}
		}
		//next
		if(currentPage != (GetThePages() - 1))
		{
			if(GUI.Button(new Rect((box.position.x) + box.size.x*0.75f,  (box.position.y + box.size.y) - boxSize*0.1f, boxSize*1/10, boxSize*1/10), tRBut, gsRBut))
			{
				currentPage++;
			}
		}
	}
	
	void CloseBut()
	{
		// Closing also rewinds to page 0.
		if(GUI.Button(new Rect((box.position.x + box.size.x*0.9f),  box.position.y, boxSize*0.1f, boxSize*0.1f), tCloseBut, gsCloseBut))
		{
			showGames = false;
			currentPage = 0;
		}
	}
	
	void ShowGames()
	{
		GUI.Box(fade, string.Empty);
		GUI.DrawTexture(box,boxImg);
		
		for (int i = 0; i < GetGamesQuantityInPage(currentPage); i++)
		{
			// If a slot's picture has not downloaded yet, the loop ends for this frame.
			if(i + currentPage*(GamesPerPage) >= gameImage.Count)
				break;
			if(GUI.Button(GetPos(i, horizontal), gameImage[i + currentPage*(GamesPerPage)], gsmystyle))
			{
				Application.OpenURL(GameInfoSet[i + currentPage*(GamesPerPage)].GameInfo);
			}
		}
	}
	
	Rect GetPos(int indicator, bool horisontal) //case of horisontal or vertical position
	{	
		Rect PositionToReturn = new Rect();
		if(horisontal)
		{
			//game buttons
			float x;
			float y;
			float w;
			float h;
			
			// Landscape uses two rows of GamesPerPage/2 squares, each 17% of the box width and
			// stepped by 21%. Indicator 5 lands in column 1, row 1: x = box.x + 0.31 box width, y
			// = box.y + 0.1 box height + 0.21 box width.
			x = (box.position.x + box.size.x*slotBorderPercent + (((indicator < GamesPerPage/2)? indicator : indicator - GamesPerPage/2 )*(box.size.x*(slotCellPercent + slotSpacePercent))));
			y = box.position.y + box.size.y*slotBorderPercent + (((indicator < GamesPerPage/2)? 0 : 1)*(box.size.x*(slotCellPercent + slotSpacePercent)));
			w = box.size.x*slotCellPercent;
			h = box.size.x*slotCellPercent;
			
			PositionToReturn = new Rect(x, y, w, h);
		}
		else
		{
			//game buttons
			float x;
			float y;
			float w;
			float h;

			// Portrait uses two columns instead, the second offset by 32% of the box height, with
			// rows stepped by 21% of it.
			x = (box.position.x + box.size.x*slotBorderPercent + (((indicator < GamesPerPage/2)? 0 : 1)*(box.size.y* (slotCellPercent + 0.15f))));
			y = box.position.y + box.size.y*slotBorderPercent + (((indicator < GamesPerPage/2)? indicator : indicator - GamesPerPage/2 )*(box.size.y*(slotCellPercent + slotSpacePercent)));

			w = box.size.y*slotCellPercent;
			h = box.size.y*slotCellPercent;
			
			PositionToReturn = new Rect(x, y, w, h);
		}
		
		return PositionToReturn;
	}
	
	Rect GetLabelPos(Rect icon)
	{
		Rect toReturn = new Rect(icon.position.x, icon.position.y + icon.size.y, icon.size.x,
		                               icon.size.y);
		return toReturn;
	}
}
