/*
 * Chooses the enemy's move on the 8x8 card board and tracks its element state. setCardGo copies
 * the card IDs from MapScr, asks checkOneCard for one swap per cell that would line up three equal
 * IDs, and scores each swap with setPoint, which swaps, runs setPath and swaps back. The list is
 * sorted by score, and fire sends the best swap to MapScr. Scores weight each card ID by T_POINT,
 * which setPointDF picks from type_He and from whether HP_To equals MAXHP. Each update also eases
 * DEF, HP and NO toward their targets, and an element effect object lasts three turns.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy : MyObject {
	
	private List<PointCard> listPointCard = new List<PointCard>();
	
	/// <summary>
	/// For each of the four swap directions i, xSelect[i] and ySelect[i] hold four pairs of offsets
	/// (entries 0-1, 2-3, 4-5, 6-7); each pair names two cells that must share the moving card's
	/// ID.
	/// </summary>
	int[][] xSelect;
	int[][] ySelect;
	
	Card[][] card;
	
	/// <summary>
	/// Points per card in a run, indexed by card ID, so every scored ID must lie in 0 to 5.
	/// </summary>
	int[] T_POINT = new int[]{1, 1, 1, 6, 1, 1};
	
	public const sbyte LUA = 0;
	public const sbyte BANG = 2;
	public const sbyte SET = 1;
	
	
	public sbyte type_He = SET;
	public sbyte[] indexEffHe = new sbyte[3];
	
	protected GameObject objEffHe;
	
	public int defHe;
	
	/// <summary>
	/// A candidate swap: the card at indexX, indexY moves by sub_X, sub_Y, and point is its score.
	/// Equality and hash use only point, so two different swaps with equal scores count as equal.
	/// </summary>
	class PointCard : System.IEquatable<PointCard>, System.IComparable<PointCard> {
		public int indexX, indexY;
		public int sub_X, sub_Y;
		
		public PointCard(int x0, int y0, int ind){
			indexX = x0;
			indexY = y0;
			
			// ind 0 to 3 map to (1,0), (0,-1), (-1,0) and (0,1); checkOneCard passes i + 4 and i +
			// 8 for its extra patterns. Any value above 11 leaves both offsets at 0.
			switch(ind){
			case 0:
				sub_X = 1;
				sub_Y = 0;
				break;
			case 1:
				sub_X = 0;
				sub_Y = -1;
				break;
			case 2:
				sub_X = -1;
				sub_Y = 0;
				break;
			case 3:
				sub_X = 0;
				sub_Y = 1;
				break;
			case 4:
			case 6:
				sub_X = -1;
				sub_Y = 0;
				break;
			case 5:
			case 7:
				sub_X = 1;
				sub_Y = 0;
				break;
			case 8:
			case 9:
				sub_X = 0;
				sub_Y = -1;
				break;
			case 10:
			case 11:
				sub_X = 0;
				sub_Y = 1;
				break;
			}
		}
		
		public int point { get; set; }

		public int CompareTo (PointCard comparePart)
		{
		    // A null value means that this object is greater.
		    if (comparePart == null)
		        return 1;
		    else
		        return this.point.CompareTo(comparePart.point);
		}
		
		public override int GetHashCode(){
			return point;
		}

		public bool Equals (PointCard other)
		{
		    if (other == null)
		        return false;
		    
		    return (this.point.Equals (other.point));
		}
	}
	
	public Enemy(){
		catalory = ENEMY;
		xSelect = new int[4][];
		xSelect[0] = new int[]{2, 3, 1, 1, -1, -1, -2, -1};
		xSelect[1] = new int[]{0, 0, -1, 1, 1, 1, 1, 2};
		xSelect[2] = new int[]{-2, -3, -1, -1, -1, -1, -2, -1};
		xSelect[3] = new int[]{0, 0, -1, 1, 1, 1, 1, 2};
		
		ySelect = new int[4][];
		ySelect[0] = new int[]{0, 0, -1, 1, -2, -1, -1, -1};
		ySelect[1] = new int[]{-2, -3, -1, -1, -2, -1, -1, -1};
		ySelect[2] = new int[]{0, 0, -1, 1, 1, 2, 1, 1};
		ySelect[3] = new int[]{2, 3, 1, 1, 1, 2, 1, 1};
	}
	
	/// <summary>
	/// The element's own card ID (LUA 0, SET 1, BANG 2) gets 10 and ID 3 always gets 6. At full HP
	/// the other two element IDs get 6 and ID 4 gets 2; below full HP they all drop to 1.
	/// </summary>
	public void setPointDF(){
		switch(type_He){
		case LUA:
			if(HP_To == MAXHP){
				T_POINT = new int[]{10, 6, 6, 6, 2, 1};
			}else{
				T_POINT = new int[]{10, 1, 1, 6, 1, 1};
			}
			break;
		case SET:
			if(HP_To == MAXHP){
				T_POINT = new int[]{6, 10, 6, 6, 2, 1};
			}else{
				T_POINT = new int[]{1, 10, 1, 6, 1, 1};
			}
			break;
		case BANG:
			if(HP_To == MAXHP){
				T_POINT = new int[]{6, 6, 10, 6, 2, 1};
			}else{
				T_POINT = new int[]{1, 1, 10, 6, 1, 1};
			}
			break;
		}
	}
	
	/// <summary>
	/// Each call lowers every positive counter; when one reaches 0 the effect object is destroyed
	/// and the loop stops. With setEffHe's value of 3, the effect goes on the third call.
	/// </summary>
	public void yourTurn(){
		for(int i = 0; i < indexEffHe.Length; i++){
			if(indexEffHe[i] > 0){
				indexEffHe[i]--;
				if(indexEffHe[i] == 0){
					GameObject.DestroyObject(objEffHe);
					break;
				}
			}
		}
	}
	
	public void resetEffectDame(int index){
		indexEffHe[index] = 0;
		GameObject.DestroyObject(objEffHe);
	}
	
	/// <summary>
	/// Only one counter is active at a time: all are cleared, the old object is destroyed, and
	/// index gets 3 turns. index must be 0 to 2.
	/// </summary>
	public void setEffHe(sbyte index){
		for(int i = 0; i < indexEffHe.Length; i++){
			indexEffHe[i] = 0;
		}
		GameObject.DestroyObject(objEffHe);
		indexEffHe[index] = 3;
		
		objEffHe = Main.loadmap("eff/effHe/"+index);
		objEffHe.transform.parent = transform;
		objEffHe.transform.localPosition = Vector3.zero;
	}
	
	public virtual void create(Vector3 pos) {
		gameObject = Main.loadmap ( "boss/boss/0/clone");
		gameObject.name = "Enemy";
		transform = gameObject.transform;
		transform.position = pos;
		anim = gameObject.GetComponent<Animation>();
	}
	
	protected virtual void loadEffHe(Transform tranParent){
		GameObject effDown = null;
		switch(type_He){
		case LUA:
			effDown = Main.loadmap ( "boss/effHe/Dust");
			effDown.transform.eulerAngles = new Vector3(effDown.transform.eulerAngles.x, 100, effDown.transform.eulerAngles.z);
			break;
		case SET:
			effDown = Main.loadmap ( "boss/effHe/Haze");
			effDown.transform.eulerAngles = new Vector3(effDown.transform.eulerAngles.x, effDown.transform.eulerAngles.y + 90, effDown.transform.eulerAngles.z);
			break;
		case BANG:
			effDown = Main.loadmap ( "boss/effHe/Charged");
			effDown.transform.eulerAngles = new Vector3(effDown.transform.eulerAngles.x, effDown.transform.eulerAngles.y + 90, effDown.transform.eulerAngles.z);
			break;
		}
		effDown.transform.parent = tranParent;
		effDown.transform.localPosition = new Vector3(0f, 0f, 0f);
	}
	
	public override void update(){
		updateCurHP_MANA();
		base.update ();
	}

	public override void fixUpdate ()
	{
		updateSkill();
	}
	
	/// <summary>
	/// DEF and HP move PER_HP per call toward their targets and are clamped at them, while NO moves
	/// by 1. Example: HP 100, HP_To 85, PER_HP 10 gives 90, then 85.
	/// </summary>
	void updateCurHP_MANA(){
		if(DEF != DEF_To){
			if(DEF < DEF_To){
				DEF += PER_HP;
				if(DEF > DEF_To){
					DEF = DEF_To;
				}
			}else{
				DEF -= PER_HP;
				if(DEF < DEF_To){
					DEF = DEF_To;
				}
			}
		}
		if(HP != HP_To){
			if(HP < HP_To){
				HP += PER_HP;
				if(HP > HP_To){
					HP = HP_To;
				}
			}else{
				HP -= PER_HP;
				if(HP < HP_To){
					HP = HP_To;
				}
			}
		}
		if(NO != NO_To){
			if(NO < NO_To){
				NO++;
				if(NO > NO_To){
					NO = NO_To;
				}
			}else{
				NO--;
				if(NO < NO_To){
					NO = NO_To;
				}
			}
		}
	}
	
	/// <summary>
	/// Scoring runs on a fresh copy built from the card IDs, so the trial swaps never touch
	/// MapScr's cards. Weights are picked again first, because HP_To may have changed.
	/// </summary>
	public void setCardGo(){
		setPointDF();
		listPointCard.Clear();
		card = new Card[MapScr.gI().card.Length][];
		for(int i = 0; i < MapScr.gI().card.Length; i++){
			card[i] = new Card[MapScr.gI().card[i].Length];
			for(int j = 0; j < MapScr.gI().card[i].Length; j++){
				card[i][j] = new Card( MapScr.gI().card[i][j].ID);
			}
		}
		for(int i = 0; i < card.Length; i++){
			for(int j = 0; j < card[i].Length; j++){
				PointCard pointCard = checkOneCard(i, j);
				if(pointCard != null){
					setPoint (pointCard);
					listPointCard.Add(pointCard);
				}
			}
		}
		// Sorted by point in descending order, so index 0 holds the best swap; equal scores keep
		// no set order.
		listPointCard.Sort(delegate(PointCard x, PointCard y) {
			return y.point.CompareTo(x.point);
		} );
		fire();
	}
	
	/// <summary>
	/// With no candidate, reading listPointCard[0] throws; the catch then labels each board cell
	/// with its copied and live IDs and logs the error, and no move is sent.
	/// </summary>
	void fire(){
		try{
			MapScr.gI().fire( listPointCard[0].indexX, listPointCard[0].indexY, listPointCard[0].sub_X, listPointCard[0].sub_Y);
		}catch(System.Exception e){
			for(int i = 0; i < card.Length; i++){
				for(int j = 0; j < card[i].Length; j++){
					MyTextMesh myTM = new MyTextMesh(MapScr.gI().card[i][j].transform.gameObject,
						card[i][j].ID + "," + MapScr.gI().card[i][j].ID,
						20, 0, 12);
					myTM.setPosition(MapScr.gI().card[i][j].position.x - 20, MapScr.gI().card[i][j].position.y - 20);
				}
			}
			Out.logError(e);
		}
	}
	
	public override void setAttackNormal(){
		MapScr.gI().setAttackNormal(false);
	}
	
	/// <summary>
	/// Tries the four directions in order, each with four patterns, and returns the first match.
	/// Every offset is bounds-checked against the 8x8 grid before IDs are compared. Example:
	/// direction 0 matches when the cells at x + 2 and x + 3 in the same row share the card's ID,
	/// since moving it one column right makes a run of three.
	/// </summary>
	PointCard checkOneCard(int x0, int y0){
		for(int i = 0; i < 4; i++){
			if(x0 + xSelect[i][0]>=0 && x0 + xSelect[i][0] < 8 && y0 + ySelect[i][0]>=0 && y0 + ySelect[i][0] < 8
				&& x0 + xSelect[i][1]>=0 && x0 + xSelect[i][1] < 8 && y0 + ySelect[i][1]>=0 && y0 + ySelect[i][1] < 8
				&& card[x0][y0].ID == card[x0 + xSelect[i][0]][y0 + ySelect[i][0]].ID
				&& card[x0][y0].ID == card[x0 + xSelect[i][1]][y0 + ySelect[i][1]].ID){
				PointCard point = new PointCard(x0, y0, i);
				return point;
			}
			if(x0 + xSelect[i][2]>=0 && x0 + xSelect[i][2] < 8 && y0 + ySelect[i][2]>=0 && y0 + ySelect[i][2] < 8
				&& x0 + xSelect[i][3]>=0 && x0 + xSelect[i][3] < 8 && y0 + ySelect[i][3]>=0 && y0 + ySelect[i][3] < 8
				&& card[x0][y0].ID == card[x0 + xSelect[i][2]][y0 + ySelect[i][2]].ID
				&& card[x0][y0].ID == card[x0 + xSelect[i][3]][y0 + ySelect[i][3]].ID){
				PointCard point = new PointCard(x0, y0, i);
				return point;
			}
			if(x0 + xSelect[i][4]>=0 && x0 + xSelect[i][4] < 8 && y0 + ySelect[i][4]>=0 && y0 + ySelect[i][4] < 8
				&& x0 + xSelect[i][5]>=0 && x0 + xSelect[i][5] < 8 && y0 + ySelect[i][5]>=0 && y0 + ySelect[i][5] < 8
				&& card[x0][y0].ID == card[x0 + xSelect[i][4]][y0 + ySelect[i][4]].ID
				&& card[x0][y0].ID == card[x0 + xSelect[i][5]][y0 + ySelect[i][5]].ID){
				PointCard point = new PointCard(x0, y0, i + 4);
				return point;
			}
			if(x0 + xSelect[i][6]>=0 && x0 + xSelect[i][6] < 8 && y0 + ySelect[i][6]>=0 && y0 + ySelect[i][6] < 8
				&& x0 + xSelect[i][7]>=0 && x0 + xSelect[i][7] < 8 && y0 + ySelect[i][7]>=0 && y0 + ySelect[i][7] < 8
				&& card[x0][y0].ID == card[x0 + xSelect[i][6]][y0 + ySelect[i][6]].ID
				&& card[x0][y0].ID == card[x0 + xSelect[i][7]][y0 + ySelect[i][7]].ID){
				PointCard point = new PointCard(x0, y0, i + 8);
				return point;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Swaps the card with its neighbour in the copy, scores the board, then swaps back, so the
	/// copy ends unchanged.
	/// </summary>
	void setPoint(PointCard p){
		sbyte temp = card[p.indexX][p.indexY].ID;
		card[p.indexX][p.indexY].ID = card[p.indexX + p.sub_X][p.indexY + p.sub_Y].ID;
		card[p.indexX + p.sub_X][p.indexY + p.sub_Y].ID = temp;
		p.point = setPath();
		sbyte temp2 = card[p.indexX][p.indexY].ID;
		card[p.indexX][p.indexY].ID = card[p.indexX + p.sub_X][p.indexY + p.sub_Y].ID;
		card[p.indexX + p.sub_X][p.indexY + p.sub_Y].ID = temp2;
	}
	
	/// <summary>
	/// Scores every run of three or more equal IDs along y and along x, starting from each cell; a
	/// run of n cards adds n * T_POINT[ID]. Cells with ID -2 or flagged isRemove cannot start a
	/// run.
	/// </summary>
	int setPath(){
		int sum;
		int point = 0;
		
		for(int x = 0; x < 8; x++){
			for(int y = 0; y < 8; y++){
				if(card[x][y].ID == -2 || card[x][y].isRemove){
					continue;
				}
				
				sum = 0;
				for(int i = y + 1; i < 8; i++){
					if(card[x][y].ID == card[x][i].ID){
						sum++;
					}else{
						break;
					}
				}
				// sum counts the equal cards after this one, so sum 2 is a run of three worth 3 *
				// T_POINT[ID].
				if(sum > 1){
					point += (sum + 1)*T_POINT[card[x][y].ID];
					for(int i = y; i < (y + sum +1); i++){
						card[x][i].isRemove = true;
					}
				}
				
				sum = 0;
				for(int i = x + 1; i < 8; i++){
					if(card[x][y].ID == card[i][y].ID){
						sum++;
					}else{
						break;
					}
				}
				if(sum > 1){
					point += (sum + 1)*T_POINT[card[x][y].ID];
					for(int i = x; i < (x + sum + 1); i++){
						card[i][y].isRemove = true;
					}
				}
			}
		
			// Flags in column x are cleared once that column is done. Flags set by a run along x
			// on later columns stay until their own column, so the tail of a run is not scored
			// again as a shorter run, and by the end every flag is false.
			for(int i = 0; i < 8; i++){
				card[x][i].isRemove = false;
			}
		}
		
		return point;
	}
	
	/// <summary>
	/// Empty here; fixUpdate calls it each tick, and subclasses override it with their skill
	/// timelines.
	/// </summary>
	public virtual void updateSkill(){
		
	}
	
}
