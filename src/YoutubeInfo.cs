/*
 * Drives a two-panel screen for choosing what to film and at what budget. Categoria picks category
 * 0 or 1 and resets the selection, Snimat steps through that category's subtypes, Tochnee steps
 * through the entries of the chosen subtype's list, and Budget steps through the chosen entry's
 * Money array. The selection lives in the shared ObscuredInt fields, so calls must follow that
 * order: Tochnee and Budget branch on IntCategoria and InfoSnimat set by the earlier calls, and
 * Budget indexes with the IntTochnee that Tochnee left. Each step writes a subtype label, an entry
 * name and a price into the text arrays and stores the chosen price in IntMoney. Argument 0 steps
 * forward and 1 steps back, and steps stop at the ends of a range rather than wrapping.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class YoutubeInfo : MonoBehaviour{

	/// <summary>
	/// Category 0 texts: [0] is the subtype label, [1] the entry name and [2] the price with the
	/// ruble suffix. Every display step writes these indices, so the array needs at least three
	/// elements.
	/// </summary>
	[HideInInspector]
	public Text[] InfoTextVideo;
	/// <summary>
	/// Same three-slot layout as InfoTextVideo, written only while IntCategoria is 1.
	/// </summary>
	[HideInInspector]
	public Text[] InfoTextGame;
	/// <summary>
	/// Categoria activates Panels[0] for category 0 or Panels[1] for category 1 and hides the
	/// other, so at least two panels are required.
	/// </summary>
	public GameObject[] Panels;
	/// <summary>
	/// Copy of IntSnimat made at the end of Snimat and zeroed by Categoria. Tochnee and Budget
	/// branch on this copy, not on IntSnimat.
	/// </summary>
	public ObscuredInt InfoSnimat;
	/// <summary>
	/// Set only at the end of Tochnee, as a copy of IntTochnee. Budget indexes with IntTochnee
	/// directly.
	/// </summary>
	public ObscuredInt InfoTochnee;
	/// <summary>
	/// Index of the current subtype: 0 to 7 in category 0 and 0 to 2 in category 1, matching the
	/// order of the list fields below.
	/// </summary>
	public ObscuredInt IntSnimat;
	/// <summary>
	/// Index of the current entry in the chosen subtype's list. Categoria and Snimat reset it to 0,
	/// and Tochnee keeps it between 0 and Count - 1.
	/// </summary>
	public ObscuredInt IntTochnee;
	/// <summary>
	/// Index into the current entry's Money array. It is reset to 0 whenever the category, subtype
	/// or entry changes, so a newly shown entry starts at its first budget.
	/// </summary>
	public ObscuredInt IntBudget;
	/// <summary>
	/// 0 selects the video lists and InfoTextVideo, and 1 selects the game lists and InfoTextGame.
	/// Any other value makes Snimat, Tochnee and Budget write no text.
	/// </summary>
	public ObscuredInt IntCategoria;
	/// <summary>
	/// After each step that refreshes the display, this holds Money[IntBudget] of the entry shown.
	/// </summary>
	public ObscuredInt IntMoney;//Деньги перешедшие осединой
	/// <summary>
	/// Category 0 lists in IntSnimat order: 0 Vblog, 1 Bblog, 2 Lhack, 3 SPovar, 4 Pranck, 5
	/// Challendj, 6 Reakcia, 7 Obzor. Each needs at least one entry, because switching to a subtype
	/// reads element 0.
	/// </summary>
	public List<Videoblog> Vblog = new List<Videoblog>();
	public List<Biutiblog> Bblog = new List<Biutiblog>();
	public List<Lifehack> Lhack = new List<Lifehack>();
	public List<ShefPovar> SPovar = new List<ShefPovar>();
	public List<PranckV> Pranck = new List<PranckV>();
	public List<ChallendjV> Challendj = new List<ChallendjV>();
	public List<ReakciaV> Reakcia = new List<ReakciaV>();
	public List<ObzorV> Obzor = new List<ObzorV>();
	/// <summary>
	/// Category 1 lists in IntSnimat order: 0 PC, 1 Console, 2 UnBox. Each likewise needs at least
	/// one entry.
	/// </summary>
	public List<PCVideo> PC = new List<PCVideo>();
	public List<ConVideo> Console = new List<ConVideo>();
	public List<UnBoxing> UnBox = new List<UnBoxing>();

	/// <summary>
	/// Switches to category index and starts it at subtype 0, entry 0 and budget 0. Only 0 and 1
	/// are handled; any other index changes nothing.
	/// </summary>
	public void Categoria(int index){
		
		if (index == 0) {
				
			// Resetting every index first means the display below reads entry 0 at budget 0 of the
			// new category's first list.
			IntSnimat = 0;
			IntTochnee = 0;
			IntBudget = 0;	
			// InfoSnimat is zeroed as well, so a following Tochnee or Budget call works on subtype
			// 0, the one now shown.
			InfoSnimat = 0;
			IntCategoria = index;
			Panels [0].SetActive (true);
			Panels [1].SetActive (false);
			// IntSnimat was just set to 0, so this block runs on every call with index 0.
			if(IntSnimat == 0)
			{
					InfoTextVideo[0].text = "Влог";
					InfoTextVideo[1].text = Vblog [IntTochnee].Name;
					// The shown price is Money[0], and IntMoney reads Money[IntBudget]. Both are
					// the same element, since IntBudget is 0 here.
					InfoTextVideo[2].text = Vblog [IntTochnee].Money [0] +" руб.";
					IntMoney = Vblog [IntTochnee].Money[IntBudget];
			}
		
		}
		if (index == 1) {
				
			IntSnimat = 0;
			IntTochnee = 0;
			IntBudget = 0;	
			InfoSnimat = 0;
			IntCategoria = index;
			// Mirror of the branch above for the game panel, starting at the PC list with the
			// label written into InfoTextGame.
			Panels [1].SetActive (true);
			Panels [0].SetActive (false);
			if(IntSnimat == 0)
			{
					InfoTextGame[0].text = "ПК";
					InfoTextGame[1].text = PC [IntTochnee].Name;
					InfoTextGame [2].text = PC [IntTochnee].Money [0]+ " руб.";
					IntMoney = PC [IntTochnee].Money[IntBudget];
			}
		}
	}



	/// <summary>
	/// Steps the subtype within the current category, then shows entry 0 of the subtype reached at
	/// its first budget. Example in category 1: from IntSnimat 2 a forward call stays at 2, and a
	/// back call moves to 1 and shows Console[0].Name with Console[0].Money[0].
	/// </summary>
	public void Snimat(int index){
			
		// Entry and budget are reset before the move, so every call restarts at the first entry
		// and its first budget, even when the subtype index cannot move.
		IntTochnee = 0;
		IntBudget = 0;	
		if (IntCategoria == 0) {
			
			if (index == 0) {//Листание вперед
				// Forward stops at 7, the last category 0 list: from 6 it goes to 7, and from 7 it
				// stays.
				if (IntSnimat >= 0 && IntSnimat != 7) {
					IntSnimat = IntSnimat + 1;
				}
			}
			if (index == 1) {//Листание назад
				// Back stops at 0.
				if (IntSnimat != 0  && IntSnimat != 8) {
					IntSnimat = IntSnimat - 1;
				}
			}
		
			// Exactly one of the eight blocks below matches the subtype reached. It rewrites the
			// label, entry 0's name and its first price.
			if (IntSnimat == 0) {
						InfoTextVideo[0].text = "Влог";
						InfoTextVideo[1].text = Vblog[IntTochnee].Name;
						InfoTextVideo[2].text = Vblog[IntTochnee].Money[0]+ " руб.";
						IntMoney = Vblog [IntTochnee].Money[IntBudget];
			}
                   
			if (IntSnimat == 1) {

						InfoTextVideo[0].text = "Бьюти-блог";
						InfoTextVideo[1].text = Bblog[IntTochnee].Name;
						InfoTextVideo[2].text = Bblog[IntTochnee].Money[0]+ " руб.";
						IntMoney = Bblog [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 2) {

						InfoTextVideo[0].text = "Лайфхаки";
						InfoTextVideo[1].text = Lhack[IntTochnee].Name;
						InfoTextVideo[2].text = Lhack[IntTochnee].Money[0]+ " руб.";
						IntMoney = Lhack [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 3) {

						InfoTextVideo[0].text = "Шеф-повар";
						InfoTextVideo[1].text = SPovar[IntTochnee].Name;
						InfoTextVideo[2].text = SPovar[IntTochnee].Money[0]+ " руб.";
						IntMoney = SPovar [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 4) {

						InfoTextVideo[0].text = "Пранк";
						InfoTextVideo[1].text = Pranck[IntTochnee].Name;
						InfoTextVideo[2].text = Pranck[IntTochnee].Money[0]+ " руб.";
						IntMoney = Pranck [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 5) {

						InfoTextVideo[0].text = "Челлендж";
						InfoTextVideo[1].text = Challendj[IntTochnee].Name;
						InfoTextVideo[2].text = Challendj[IntTochnee].Money[0]+ " руб.";
						IntMoney = Challendj [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 6) {

						InfoTextVideo[0].text = "Реакция";
						InfoTextVideo[1].text = Reakcia[IntTochnee].Name;
						InfoTextVideo[2].text = Reakcia[IntTochnee].Money[0]+ " руб.";
						IntMoney = Reakcia [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 7) {

						InfoTextVideo[0].text = "Обзор";
						InfoTextVideo[1].text = Obzor[IntTochnee].Name;
						InfoTextVideo[2].text = Obzor[IntTochnee].Money[0]+ " руб.";
						IntMoney = Obzor [IntTochnee].Money[IntBudget];
			}


		}
		if (IntCategoria == 1) {
			
			if (index == 0) {//Листание вперед
				// Category 1 has three lists, so forward stops at 2.
				if (IntSnimat >= 0 && IntSnimat != 2) {
					IntSnimat = IntSnimat + 1;
				}
			}
			if (index == 1) {//Листание назад
				if (IntSnimat != 0 && IntSnimat != 3 ) {
					IntSnimat = IntSnimat - 1;
				}
			}
			if (IntSnimat == 0) {
						InfoTextGame[0].text = "ПК";
						InfoTextGame[1].text = PC[IntTochnee].Name;
						InfoTextGame[2].text = PC[IntTochnee].Money[0]+ " руб.";
						IntMoney = PC [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 1) {

						InfoTextGame[0].text = "КОНСОЛЬ";
						InfoTextGame[1].text = Console[IntTochnee].Name;
						InfoTextGame[2].text = Console [IntTochnee].Money[0]+ " руб.";
						IntMoney = Console [IntTochnee].Money[IntBudget];
			}
			if (IntSnimat == 2) {

						InfoTextGame[0].text = "Анбоксинг";
						InfoTextGame[1].text = UnBox[IntTochnee].Name;
						InfoTextGame[2].text = UnBox[IntTochnee].Money[0]+ " руб.";
						IntMoney = UnBox [IntTochnee].Money[IntBudget];
			}

		}
				// Hands the subtype to Tochnee and Budget. This runs even when IntCategoria is
				// neither 0 nor 1.
				InfoSnimat = IntSnimat;
	}









	/// <summary>
	/// Steps the entry in the list chosen by IntCategoria and InfoSnimat, then shows that entry's
	/// name and first price. Example with a three-entry Vblog: forward calls move 0 to 1 to 2, a
	/// further forward call keeps 2, and IntMoney becomes Vblog[2].Money[0].
	/// </summary>
	public void Tochnee(int index){

		if(IntCategoria == 0)
			{
					if(InfoSnimat == 0)
			{
			if(index == 0)
			{//Листание вперед
			// Count - 1 is the last valid index, so forward movement stops there.
			if (IntTochnee >= 0 && IntTochnee != Vblog.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			// Back movement stops at 0, the first entry.
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Vblog.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						// Only the name and price slots are rewritten, because the subtype label
						// does not change here.
						InfoTextVideo[1].text = Vblog[IntTochnee].Name;
						InfoTextVideo[2].text = Vblog[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						// Because IntBudget was just zeroed, this stores the same Money[0] that
						// the price text shows.
						IntMoney = Vblog [IntTochnee].Money[IntBudget];

			}
			// The remaining category 0 blocks repeat the same steps for Bblog, Lhack, SPovar,
			// Pranck, Challendj, Reakcia and Obzor, each bounded by its own Count.
			if(InfoSnimat == 1)
			{
			if(index == 0)
			{//Листание вперед
			if (IntTochnee >= 0 && IntTochnee != Bblog.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Bblog.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextVideo[1].text = Bblog[IntTochnee].Name;
						InfoTextVideo[2].text = Bblog[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = Bblog [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 2) {
				if(index == 0)
				{//Листание вперед
					if (IntTochnee >= 0 && IntTochnee != Lhack.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Lhack.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextVideo[1].text = Lhack[IntTochnee].Name;
						InfoTextVideo[2].text = Lhack[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = Lhack [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 3) {
				if(index == 0)
				{//Листание вперед
					if (IntTochnee >= 0 && IntTochnee != SPovar.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != SPovar.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextVideo[1].text = SPovar[IntTochnee].Name;
						InfoTextVideo[2].text = SPovar[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = SPovar [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 4) {
				if(index == 0)
				{//Листание вперед
					if (IntTochnee >= 0 && IntTochnee != Pranck.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Pranck.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextVideo[1].text = Pranck[IntTochnee].Name;
						InfoTextVideo[2].text = Pranck[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = Pranck [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 5) {
				if(index == 0)
				{//Листание вперед
					if (IntTochnee >= 0 && IntTochnee != Challendj.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Challendj.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextVideo[1].text = Challendj[IntTochnee].Name;
						InfoTextVideo[2].text = Challendj[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = Challendj [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 6) {
				if(index == 0)
				{//Листание вперед
					if (IntTochnee >= 0 && IntTochnee != Reakcia.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Reakcia.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextVideo[1].text = Reakcia[IntTochnee].Name;
						InfoTextVideo[2].text = Reakcia[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = Reakcia [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 7) {
				if(index == 0)
				{//Листание вперед
					if (IntTochnee >= 0 && IntTochnee != Obzor.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Obzor.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextVideo[1].text = Obzor[IntTochnee].Name;
						InfoTextVideo[2].text = Obzor[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = Obzor [IntTochnee].Money[IntBudget];
			}
			}
			// Category 1 blocks follow the same pattern over PC, Console and UnBox, writing to
			// InfoTextGame.
			if (IntCategoria == 1) {
					if(InfoSnimat == 0)
			{
			if(index == 0)
			{//Листание вперед
			if (IntTochnee >= 0 && IntTochnee != PC.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != PC.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextGame[1].text = PC[IntTochnee].Name;
						InfoTextGame[2].text = PC[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = PC [IntTochnee].Money[IntBudget];
			}
			if(InfoSnimat == 1)
			{
			if(index == 0)
			{//Листание вперед
			if (IntTochnee >= 0 && IntTochnee != Console.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != Console.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextGame[1].text = Console[IntTochnee].Name;
						InfoTextGame[2].text = Console[IntTochnee].Money[0] + " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = Console [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 2) {
				if(index == 0)
				{//Листание вперед
					if (IntTochnee >= 0 && IntTochnee != UnBox.Count - 1) {
						
						IntTochnee = IntTochnee + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntTochnee != 0 && IntTochnee != UnBox.Count) {
					
					IntTochnee = IntTochnee - 1;
						
				
			}

			}
						InfoTextGame[1].text = UnBox[IntTochnee].Name;
						InfoTextGame[2].text = UnBox[IntTochnee].Money[0]+ " руб.";
						IntBudget = 0;//Обнуления какого бюджета будем показывать
						IntMoney = UnBox [IntTochnee].Money[IntBudget];
			}

			}
			// Records the final entry index. Nothing else in this class writes InfoTochnee.
			InfoTochnee = IntTochnee;
	}




//Бюджет по листаем
	public void Budget(int index){

		// Steps the budget of the current entry, IntTochnee in the InfoSnimat list, within 0 to
		// Money.Length - 1, then shows Money[IntBudget] and stores it in IntMoney. Example with
		// Money {100, 200, 300}: two forward calls move 0 to 1 to 2 and show 300, a third stays at
		// 2, and a back call returns to 1 and shows 200.
		if(IntCategoria == 0)
			{
					if(InfoSnimat == 0)
			{
			if(index == 0)
			{//Листание вперед
			// The bound comes from the entry picked in Tochnee, so entries may offer different
			// numbers of budgets.
			if (IntBudget >= 0 && IntBudget != Vblog[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Vblog[IntTochnee].Money.Length) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						// Unlike Tochnee, this shows the selected budget rather than Money[0], and
						// it leaves the label and name untouched.
						InfoTextVideo[2].text = Vblog[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = Vblog [IntTochnee].Money[IntBudget];
			}
			if(InfoSnimat == 1)
			{
			if(index == 0)
			{//Листание вперед
			if (IntBudget >= 0 && IntBudget != Bblog[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Bblog[IntTochnee].Money.Length) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextVideo[2].text = Bblog[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = Bblog [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 2) {
				if(index == 0)
				{//Листание вперед
					if (IntBudget >= 0 && IntBudget != Lhack[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Lhack[IntTochnee].Money.Length ) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextVideo[2].text = Lhack[IntTochnee].Money[IntBudget]+ " руб.";
						IntMoney = Lhack [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 3) {
				if(index == 0)
				{//Листание вперед
					if (IntBudget >= 0 && IntBudget != SPovar[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != SPovar[IntTochnee].Money.Length) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextVideo[2].text = SPovar[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = SPovar [IntTochnee].Money[IntBudget];
			}
				if (InfoSnimat == 4) {
				if(index == 0)
				{//Листание вперед
					if (IntBudget >= 0 && IntBudget != Pranck[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Pranck[IntTochnee].Money.Length ) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextVideo[2].text = Pranck[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = Pranck [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 5) {
				if(index == 0)
				{//Листание вперед
					if (IntBudget >= 0 && IntBudget != Challendj[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Challendj[IntTochnee].Money.Length ) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextVideo[2].text = Challendj[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = Challendj [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 6) {
				if(index == 0)
				{//Листание вперед
					if (IntBudget >= 0 && IntBudget != Reakcia[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Reakcia[IntTochnee].Money.Length ) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextVideo[2].text = Reakcia[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = Reakcia [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 7) {
				if(index == 0)
				{//Листание вперед
					if (IntBudget >= 0 && IntBudget != Obzor[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Obzor[IntTochnee].Money.Length ) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextVideo[2].text = Obzor[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = Obzor [IntTochnee].Money[IntBudget];
			}
			}
			// Category 1 blocks apply the same rule to PC, Console and UnBox, writing the price
			// into InfoTextGame[2].
			if (IntCategoria == 1) {
					if(InfoSnimat == 0)
			{
			if(index == 0)
			{//Листание вперед
			if (IntBudget >= 0 && IntBudget != PC[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != PC[IntTochnee].Money.Length) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextGame[2].text = PC[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = PC [IntTochnee].Money[IntBudget];
			}
			if(InfoSnimat == 1)
			{
			if(index == 0)
			{//Листание вперед
			if (IntBudget >= 0 && IntBudget != Console[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != Console[IntTochnee].Money.Length) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextGame[2].text = Console[IntTochnee].Money[IntBudget] + " руб.";
						IntMoney = Console [IntTochnee].Money[IntBudget];
			}
			if (InfoSnimat == 2) {
				if(index == 0)
				{//Листание вперед
					if (IntBudget >= 0 && IntBudget != UnBox[IntTochnee].Money.Length - 1) {
						
						IntBudget = IntBudget + 1;

				}
			}
			if (index == 1) {//Листание назад
				    if (IntBudget != 0 && IntBudget != UnBox[IntTochnee].Money.Length) {
					
					IntBudget = IntBudget - 1;
						
				
			}

			}
						InfoTextGame[2].text = UnBox[IntTochnee].Money[IntBudget]+ " руб.";
						IntMoney = UnBox [IntTochnee].Money[IntBudget];
			}
			}

			
	}

	


}


/// <summary>
/// Inspector-editable entry. Name is shown as the entry name, and Money holds the budget options
/// Budget steps through, with Money[0] shown first. The ten classes below share this shape, one per
/// subtype list.
/// </summary>
[System.Serializable]
public class Videoblog{
		[Tooltip ("Название котегории")]
		public string Name;
		/// <summary>
		/// Money needs at least one element, because every switch to an entry reads Money[0].
		/// </summary>
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of Bblog, subtype 1 of category 0.
/// </summary>
[System.Serializable]
public class Biutiblog{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of Lhack, subtype 2 of category 0.
/// </summary>
[System.Serializable]
public class Lifehack{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of SPovar, subtype 3 of category 0.
/// </summary>
[System.Serializable]
public class ShefPovar{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of Pranck, subtype 4 of category 0.
/// </summary>
[System.Serializable]
public class PranckV{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of Challendj, subtype 5 of category 0.
/// </summary>
[System.Serializable]
public class ChallendjV{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of Reakcia, subtype 6 of category 0.
/// </summary>
[System.Serializable]
public class ReakciaV{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of Obzor, subtype 7, the last one forward stepping reaches in category 0.
/// </summary>
[System.Serializable]
public class ObzorV{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of PC, subtype 0 of category 1. Its first entry is what Categoria(1) shows.
/// </summary>
[System.Serializable]
public class PCVideo{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of Console, subtype 1 of category 1, shown under the label КОНСОЛЬ.
/// </summary>
[System.Serializable]
public class ConVideo{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
/// <summary>
/// Entries of UnBox, subtype 2, the last one forward stepping reaches in category 1.
/// </summary>
[System.Serializable]
public class UnBoxing{
		[Tooltip ("Название котегории")]
		public string Name;
		[Space]
		[Tooltip ("Бюджет")]
		public ObscuredInt[] Money;
}
