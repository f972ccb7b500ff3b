/*
 * Keeps one player's ten frames and turns the raw pins-down counts into frame scores and running
 * scores. submitScore stores a count by frame index (0 to 9) and throw number (1 to 3).
 * computeScore then recomputes every frame from scratch and adds strike and spare bonuses only
 * once the balls they depend on exist. A frame joins the running total only when its score is
 * final.
 */
using UnityEngine;

public class Frame
{
	int firstThrow;
	int secondThrow;
	int thirdThrow;
	int frameScore ;
	int cumulatedScore ;
	int frameNumberIndex ;
	bool canDisplayScore;
	
	/// <summary>
	/// -1 marks a ball not yet thrown and a frame not yet scored; computeScore tests for values
	/// above -1 to tell zero pins from no ball.
	/// </summary>
	public Frame(int frameNumIndex)
	{
		this.firstThrow = -1;
		this.secondThrow = -1;
		this.thirdThrow = -1;
		this.frameScore = -1;
		this.canDisplayScore = false;
		this.frameNumberIndex = frameNumIndex;
	}
	
	public int FirstThrow 
    {
        get
        {
            return firstThrow;
        }
        set
        {
            firstThrow = value;
		}
    }
	
	public int SecondThrow
	{
        get
        {
            return secondThrow;
        }
        set
        {
            secondThrow = value;
		}
    }
	
	public int ThirdThrow
	{
        get
        {
            return thirdThrow;
        }
        set
        {
            thirdThrow = value;
		}
    }
	
	public int FrameScore
	{
        get
        {
            return frameScore;
        }
        set
        {
            frameScore = value;
		}
    }
	
	public int CumulatedScore
	{
        get
        {
            return cumulatedScore;
        }
        set
        {
            cumulatedScore = value;
		}
    }
	
	public bool CanDisplayScore
	{
        get
        {
            return canDisplayScore;
        }
        set
        {
            canDisplayScore = value;
		}
    }
	
	public int FrameNumberIndex
	{
        get
        {
            return frameNumberIndex;
        }
        set
        {
            frameNumberIndex = value;
		}
    }
	
};

public class ScoreBowling
{
	public Frame[] framesArray;
	
	public int ScoreTotal;
	
	public ScoreBowling() 
	{
		this.framesArray = new Frame[10];
		for(int i = 0 ; i< framesArray.Length; i++)
		{
			framesArray[i] = new Frame(i);
		}
		this.ScoreTotal = 0;
	}
	
	public void computeScore()
	{
		this.ScoreTotal = 0;
		
		// parcours framesArray
		
		for(int i = 0; i < framesArray.Length; i++)
		{
			if(framesArray[i].FirstThrow > -1)
			{
				// test strike position i
				// if strike regarde les 2 frames suivante///
			
				if(framesArray[i].FirstThrow==10 && i<9)
				{
					// Strike in frames 1 to 9. Each following strike adds 10. The first non-strike
					// frame adds its first ball, plus its second ball if only one strike came
					// before it, and only once both of its balls are in. Examples: X then 3 4
					// gives 10+3+4 = 17; X, X, 5 2 gives 10+10+5 = 25; X, X, X gives 30.
					framesArray[i].FrameScore = 10;
					int nbStrike = 0;
					for(int j =i+1; j< framesArray.Length; j++)
					{
						if(framesArray[j].FirstThrow==10)
						{
							nbStrike++;
							framesArray[i].FrameScore  += 10;
							
							if(nbStrike==2)
							{
								framesArray[i].CanDisplayScore = true;
								break;
							}
							else if(j==9 && framesArray[j].SecondThrow > -1)
							{
								// When the lookahead reaches the tenth frame after a single
								// strike, that frame's second ball supplies the second bonus ball.
								// Example: a ninth-frame X followed by a tenth frame of X 7 gives
								// 10+10+7 = 27.
								if(framesArray[j].SecondThrow == 10)
								{
									framesArray[i].FrameScore  += 10;
									framesArray[i].CanDisplayScore = true;
								}
								else
								{
									framesArray[i].FrameScore  += (framesArray[j].SecondThrow);
									framesArray[i].CanDisplayScore = true;
								}
							
							}
							
						}
						else
						{
							nbStrike++;
							
							if(framesArray[j].FirstThrow > -1 && framesArray[j].SecondThrow > -1 )
							{
								framesArray[i].FrameScore  += (framesArray[j].FirstThrow );
								
								if(nbStrike < 2)
								{
									framesArray[i].FrameScore  += (framesArray[j].SecondThrow );
								}
								framesArray[i].CanDisplayScore = true;
								
							}
							break;
						}
						
						
					}
				}
				else if(framesArray[i].FirstThrow == 10 && i==9)
				{
					// Tenth-frame strike: the score is 10 plus this frame's second and third
					// balls, and it becomes final only when the third ball is in.
					if(framesArray[i].SecondThrow>-1)
					{
						framesArray[i].FrameScore = (framesArray[i].FirstThrow + framesArray[i].SecondThrow);	
						
						//cas troisième lancé
						if(framesArray[i].ThirdThrow>-1)
						{
							framesArray[i].FrameScore +=  (framesArray[i].ThirdThrow);
							
							framesArray[i].CanDisplayScore = true;
							
						}
						
						//cas second lancé < 10 sans troisième lancé
						if(framesArray[i].SecondThrow>-1 && (framesArray[i].FirstThrow + framesArray[i].SecondThrow) < 10)
						{
							framesArray[i].CanDisplayScore = true;
						}
					}
				}
				else
				{
					framesArray[i].FrameScore = framesArray[i].FirstThrow;
					//position effective des quilles
					if(framesArray[i].SecondThrow > -1)
					{
						framesArray[i].FrameScore  += framesArray[i].SecondThrow;
					}
					
					// A spare waits for one bonus ball: the next frame's first ball, or the third
					// ball in the tenth frame. Example: 7 3 followed by 4 gives 14.
					if(framesArray[i].FrameScore == 10)
					{
						//test spare on ajoute si possible le premier coup de la frame suivante
							if(i==9)
							{
								if(framesArray[i].ThirdThrow>-1)
								{
									framesArray[i].FrameScore  += framesArray[i].ThirdThrow;
									framesArray[i].CanDisplayScore = true;
								}
							}
							else if(framesArray[i+1].FirstThrow > -1)
							{
								framesArray[i].FrameScore  += framesArray[i+1].FirstThrow;
								
								framesArray[i].CanDisplayScore = true;
							}
						
					}
					else if(framesArray[i].SecondThrow>-1)
					{
						// cas any
						framesArray[i].CanDisplayScore = true;
					}
				}
			}
		}
		
		
		//prépare le score cumulé (utilisé par les HUD//
		for(int i = 0; i < framesArray.Length; i++)
		{
			// Running total over final frames only. A frame that is not final gets no update, and
			// its CumulatedScore keeps whatever value it held before.
			if(framesArray[i].CanDisplayScore)
			{
				this.ScoreTotal += framesArray[i].FrameScore ;
				framesArray[i].CumulatedScore = this.ScoreTotal ;
			}
		}
	}
	
	/// <summary>
	/// A throwNum outside 1 to 3 is ignored. A frameIdx outside 0 to 9 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void submitScore(int frameIdx , int throwNum , int score)
	{
		switch(throwNum)
		{
			case 1:
				framesArray[frameIdx].FirstThrow = score;
				break;
			case 2:
				framesArray[frameIdx].SecondThrow = score;
				break;
			case 3:
				framesArray[frameIdx].ThirdThrow = score;
				break;
		}
	}
};
