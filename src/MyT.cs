/// <summary>
/// Holds display text as static strings and string arrays, which init() fills from one of two
/// language tables chosen by SettingPopup.isOn[3]. The fields stay null until init() runs. initVN
/// and initENG assign the same set of fields, so calling init() again after the setting changes
/// replaces the text for every later read. Multi-line messages are jagged arrays of lines, and the
/// number of lines can differ per entry and per language. getTask builds a task label and prefixes
/// six of the entries with eat and a count.
/// </summary>
public class MyT
{
	public static string[] nameDef;

	public static string ARMOR;

	public static string ATTACK;

	public static string time;

	public static string level;

	public static string loading;

	public static string replay;

	public static string continueGame;

	public static string vang;

	public static string eat;

	public static string congChua;

	public static string trum;

	public static string satThuong;

	public static string haoPhi;

	public static string kyNang;

	public static string no;

	public static string co;

	public static string khong;

	public static string ok;

	public static string matLuot;

	public static string[] TASK;

	public static string[] NAME_BOSS;

	public static string[] HE;

	public static string[] NAME_SKILL;

	public static string[] effect_Skill;

	public static string[][] kyNang_Arr;

	public static string[][] no_Arr;

	public static string[][] textDexLoad;

	public static string[] textNotMoney;

	public static string[] error;

	public static string[] textNapTienThanhCong;

	public static string[] textMuaX2;

	public static string[] eff_Dame_Name;

	public static string[] deleteData;

	public static string[] deleteDataSussess;

	public static string[][] TEXT_CHAT;

	public static void init()
	{
		// When isOn[3] is false, initVN is used; otherwise initENG. The flag is read only here, so
		// a later change takes effect only after another init() call.
		if (!SettingPopup.isOn[3])
		{
			initVN();
		}
		else
		{
			initENG();
		}
	}

	public static void initVN()
	{
		// Four entries, the same count as in initENG, so one index addresses the same slot in both
		// languages.
		nameDef = new string[4]
		{
			"SINH LỰC",
			"GIÁP LỬA",
			"GIÁP BĂNG",
			"GIÁP SÉT"
		};
		ARMOR = "GIÁP";
		ATTACK = "TẤN CÔNG";
		time = "Thời gian";
		level = "Cấp độ";
		loading = "...";
		replay = "Chơi lại";
		continueGame = "Tiếp tục";
		vang = "Vàng";
		eat = "Ăn";
		// Indexes 0–10 and 17 are complete task texts. Indexes 11–16 are suffixes that getTask
		// prefixes with eat and a number.
		TASK = new string[18]
		{
			"Giết kẻ địch với máu > 60%",
			"Giết kẻ địch bằng kim cương lửa",
			"Giết kẻ địch bằng kim cương sét.",
			"Giết kẻ địch bằng kim cương băng.",
			"Giết kẻ địch bằng kim cương kiếm.",
			"Giết kẻ địch bởi kỹ năng lửa.",
			"Giết kẻ địch bởi kỹ năng sét.",
			"Giết kẻ địch bởi kỹ năng băng.",
			"Sử dụng kỹ năng lửa 3 lần",
			"Sử dụng kỹ năng sét 3 lần",
			"Sử dụng kỹ năng băng 3 lần",
			" kim cương lửa",
			" kim cương sét",
			" kim cương băng",
			" kim cương kiếm",
			" kim cương giáp",
			" kim cương máu",
			"Sử dụng Nộ 2 lần"
		};
		NAME_BOSS = new string[7]
		{
			"Gấu Trúc Say Rượu",
			"Song Tử",
			"Lị na",
			"Chó Ba Đầu",
			"Ngưu Hầu",
			"Quỷ sư",
			"Địa Long"
		};
		// HE, kyNang_Arr, no_Arr, effect_Skill and eff_Dame_Name have three entries each, indexed
		// in the same element order (Fire, Thunder, Ice in the ENG table).
		HE = new string[3]
		{
			"Lửa",
			"Sét",
			"Băng"
		};
		congChua = "Công Chúa";
		trum = "TRÙM";
		// This table has two lines, while initENG has one, so readers must go by the array length.
		error = new string[2]
		{
			"Bạn đang nâng cấp ...",
			"Vui lòng chờ"
		};
		satThuong = "Sát thương: ";
		haoPhi = "Hao phí: ";
		kyNang = "Kỹ năng: ";
		kyNang_Arr = new string[3][]
		{
			new string[2]
			{
				"Phóng một ngọn lửa về phía kẻ",
				"địch thiêu đốt chúng."
			},
			new string[2]
			{
				"Phóng một luồng năng lượng điện thẳng",
				"vào mục tiêu gây ra một vụ nổ lớn."
			},
			new string[2]
			{
				"Ngưng tụ hơi nước trong không khí tạo",
				"nên những băng châm phóng xuống kẻ địch."
			}
		};
		no = "Nộ: ";
		no_Arr = new string[3][]
		{
			new string[2]
			{
				"Triệu hồi Hỏa long tấn công kẻ địch gây",
				"thêm 100% sát thương lên chúng."
			},
			new string[2]
			{
				"Lao tới kẻ địch kết liễu chúng với những",
				"nhát chém dũng mãnh."
			},
			new string[2]
			{
				"Vung đao lên trời đóng băng thiên thạch",
				"giáng một đòn đánh tận thế vào kẻ địch."
			}
		};
		effect_Skill = new string[3];
		effect_Skill[0] = " xác suất đốt cháy kẻ thù.";
		effect_Skill[1] = " xác suất làm tê liệt kẻ địch.";
		effect_Skill[2] = " Xác suất đóng băng kẻ địch.";
		eff_Dame_Name = new string[3];
		eff_Dame_Name[0] = "Bị đốt cháy";
		eff_Dame_Name[1] = "Bị tê liệt";
		eff_Dame_Name[2] = "Bị tê cóng";
		co = "Có";
		khong = "Không";
		textNotMoney = new string[2]
		{
			"Không đủ vàng nâng cấp, bạn",
			"có muốn mua thêm không ?"
		};
		ok = "Ok";
		textNapTienThanhCong = new string[2]
		{
			"Chúc mừng bạn đã nạp thành",
			"công, bạn nhận được "
		};
		textMuaX2 = new string[2]
		{
			"Chúc mừng bạn đã mua gói",
			"x2 thành công"
		};
		// Six tips, each of one or two lines, and the line count of a given tip differs between
		// the two languages.
		textDexLoad = new string[6][]
		{
			new string[2]
			{
				"Kim cương kiếm sẽ giúp bạn tăng",
				"điểm nộ nhanh hơn."
			},
			new string[2]
			{
				"Để sử dụng được kỹ năng bạn phải ăn",
				"đủ kim cương cùng loại."
			},
			new string[2]
			{
				"Ăn kim cương cùng hệ để hạn chế quái",
				"sử dụng kĩ năng tấn công bạn."
			},
			new string[2]
			{
				"Hoàn thành các mốc nhiệm vụ bạn sẽ được",
				"thưởng nhiều vàng hơn."
			},
			new string[2]
			{
				"Nâng cấp các chỉ số để tiêu diệt quái",
				"vật dễ dàng hơn."
			},
			new string[1] { "Bạn có thể mua được vàng trong cửa hàng." }
		};
		matLuot = "Mất lượt";
		// Three chat entries of two or three lines each; which entry has three lines differs
		// between the languages.
		TEXT_CHAT = new string[3][]
		{
			new string[2]
			{
				"Kinh thành nơi đây thật yên bình. Phò mã của ta ơi",
				"không biết chàng là ai trên thế giới này."
			},
			new string[2]
			{
				"Nghe đồn công chúa nơi đây đẹp nhất vùng đất này.",
				"Mạo hiểm chuyến này cũng phải bắt nàng về làm vợ."
			},
			new string[3]
			{
				"Chỉ cần cứu được công chúa sẽ được phong làm phò mã",
				"cơ hội tốt như vậy ta không thể bỏ qua được, Lên đường",
				"thôi."
			}
		};
		deleteData = new string[2]
		{
			"Bạn có muốn xóa dữ liệu trò chơi không ?",
			"Bạn sẽ phải chơi lại từ đầu nếu xóa nó."
		};
		deleteDataSussess = new string[1] { "Bạn đã xóa dữ liệu thành công" };
	}

	/// <summary>
	/// Assigns the same fields as initVN. Array lengths mostly match, with the exceptions noted in
	/// initVN.
	/// </summary>
	public static void initENG()
	{
		nameDef = new string[4] { "HP", "FIRE ARMOR", "ICE ARMOR", "THUNDER ARMOR" };
		ARMOR = "ARMOR";
		ATTACK = "ATTACK";
		time = "time";
		level = "Level";
		loading = "Tải...";
		replay = "Replay";
		continueGame = "Continue";
		vang = "Coins";
		eat = "Get";
		TASK = new string[18]
		{
			"Kill the enemy with HP > 60%",
			"Kill the enemy by fire diamonds.",
			"Kill the enemy by thunder diamonds.",
			"Kill the enemy by ice diamonds.",
			"Kill the enemy by sword diamonds.",
			"Kill the enemy by fire skill.",
			"Kill the enemy by thunder skill.",
			"Kill the enemy by ice skill.",
			"Use fire skill 3 times.",
			"Use thunder skill 3 times.",
			"Use ice skill 3 times.",
			" fire diamonds.",
			" thunder diamonds.",
			" ice diamonds.",
			" sword diamonds.",
			" armor diamonds.",
			" HP diamonds.",
			"Use Power skill 2 times"
		};
		NAME_BOSS = new string[7] { "Brewpanda", "Twin okito", "Lyna", "Hellhound", "Chromius", "Grimoire", "Malax" };
		HE = new string[3] { "Fire", "Thunder", "Ice" };
		congChua = "Princess";
		trum = "BOSS";
		error = new string[1] { "You are upgrading..., Please wait!" };
		satThuong = "Damage: ";
		haoPhi = "Cost: ";
		kyNang = "Skill: ";
		// The fire entry's second line is string.Empty, which keeps two lines per entry.
		kyNang_Arr = new string[3][]
		{
			new string[2] { "Use fire element to burn the enemy.", string.Empty },
			new string[2]
			{
				"Building the thunder energy. Once released,",
				"a wave is sent forth that deals damage."
			},
			new string[2]
			{
				"Converging water element to create ice arrows,",
				"and then throwing them to the enemy."
			}
		};
		no = "Pow: ";
		no_Arr = new string[3][]
		{
			new string[2]
			{
				"Summoning Fire Dragon attacks enemies,",
				"inflicting 100% damage on them."
			},
			new string[2]
			{
				"Leaps towards the enemy with three slashes,",
				"and then deal damage by thunderbolt."
			},
			new string[2]
			{
				"Pow: Pulls a ice meteor from space onto,",
				"the enemy."
			}
		};
		effect_Skill = new string[3];
		effect_Skill[0] = " chance to burn the enemy.";
		effect_Skill[1] = " chance to paralyse the enemy.";
		effect_Skill[2] = " chance to froze the enemy.";
		co = "Yes";
		khong = "No";
		ok = "Ok";
		textNotMoney = new string[2]
		{
			"Not enough gold, Do you",
			"want to buy gold?"
		};
		textNapTienThanhCong = new string[2] { "Congratulations! Your top up is", "success, You receive " };
		textMuaX2 = new string[2] { "Congratulations! You have bought", "X2 package successful" };
		textDexLoad = new string[6][]
		{
			new string[2]
			{
				"Sword gem will help you get power",
				"points faster."
			},
			new string[2]
			{
				"To use the skills you must take enough",
				"gems of the same type."
			},
			new string[2]
			{
				"Monsters will use skill if you let",
				"them take the same element gem."
			},
			new string[1] { "Complete the tasks to get more gold." },
			new string[1] { "Upgrade your abilities to kill monster easily." },
			new string[1] { "Gold is selling in the shop." }
		};
		eff_Dame_Name = new string[3];
		eff_Dame_Name[0] = "Burned";
		eff_Dame_Name[1] = "Stuned";
		eff_Dame_Name[2] = "Numbed";
		matLuot = "Lost your turn";
		TEXT_CHAT = new string[3][]
		{
			new string[2]
			{
				"Today sky is so beautiful! Bridegroom, where",
				"are you? I still wait for you..."
			},
			new string[3]
			{
				"Wao! I see the deer get lost. If I can catch",
				"her and then give to my boss, i will receive big reward.",
				"Ha ha ha! My reward, i'm coming."
			},
			new string[2]
			{
				"The Hero must save a woman from an invading",
				"monster And I AM A HEROOOOO!!!!!"
			}
		};
		deleteData = new string[2]
		{
			"Do you want to delete game data ?",
			"You will be beginner if you delete it."
		};
		deleteDataSussess = new string[1] { "Game data has been deleted." };
	}

	/// <summary>
	/// type must lie within TASK's bounds, 0–17, and number is used only for types 11–16.
	/// </summary>
	public static string getTask(int type, int number)
	{
		if (type >= 11 && type <= 16)
		{
			// In English, type 11 with number 5 gives eat + " " + 5 + " fire diamonds.", which is
			// "Get 5 fire diamonds.".
			return eat + " " + number + TASK[type];
		}
		return TASK[type];
	}
}
