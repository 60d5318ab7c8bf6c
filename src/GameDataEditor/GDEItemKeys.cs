/*
 * Holds string keys as public static fields, grouped by a name prefix: 120 level keys, 16 car
 * keys, 240 per-car item keys, one user-data key and 12 scene keys. Each field's value is its name
 * with the group prefix and its first underscore removed, so LevelData_level7 holds "level7" and
 * Item_car3_Wheel2 holds "car3_Wheel2". The class has no methods and all members are static, so
 * they are read as GDEItemKeys.FieldName with no instance. These are static fields rather than
 * const, so callers read the values at run time instead of having them copied in at compile time.
 * For the same reason they can't be used as switch case labels or attribute arguments.
 */
namespace GameDataEditor
{
	/// <summary>
	/// Generated class for holding config data.
	/// </summary>
    public class GDEItemKeys
    {
		/// <summary>
		/// Level keys run without gaps from level1 to level120, and the number in each field name
		/// matches the number in its value. Numbering starts at 1, so a zero-based index i pairs
		/// with "level" + (i + 1). For i = 0 that gives "level1" and for i = 119 "level120", and
		/// any larger index names no field here.
		/// </summary>
		public static string LevelData_level1 = "level1";
		/// <summary>
		/// Level values are plain lowercase text with no separator between the word and the number.
		/// The item keys further down put an underscore between their parts instead.
		/// </summary>
		public static string LevelData_level2 = "level2";
		public static string LevelData_level3 = "level3";
		public static string LevelData_level4 = "level4";
		public static string LevelData_level5 = "level5";
		public static string LevelData_level6 = "level6";
		public static string LevelData_level7 = "level7";
		public static string LevelData_level8 = "level8";
		public static string LevelData_level9 = "level9";
		/// <summary>
		/// Text order is not numeric order: sorted as strings, "level10" comes before "level2". A
		/// listing of these values needs to sort by the parsed number to stay in level order.
		/// </summary>
		public static string LevelData_level10 = "level10";
		public static string LevelData_level11 = "level11";
		public static string LevelData_level12 = "level12";
		public static string LevelData_level13 = "level13";
		public static string LevelData_level14 = "level14";
		public static string LevelData_level15 = "level15";
		public static string LevelData_level16 = "level16";
		public static string LevelData_level17 = "level17";
		public static string LevelData_level18 = "level18";
		public static string LevelData_level19 = "level19";
		public static string LevelData_level20 = "level20";
		public static string LevelData_level21 = "level21";
		public static string LevelData_level22 = "level22";
		public static string LevelData_level23 = "level23";
		public static string LevelData_level24 = "level24";
		public static string LevelData_level25 = "level25";
		public static string LevelData_level26 = "level26";
		public static string LevelData_level27 = "level27";
		public static string LevelData_level28 = "level28";
		public static string LevelData_level29 = "level29";
		public static string LevelData_level30 = "level30";
		public static string LevelData_level31 = "level31";
		public static string LevelData_level32 = "level32";
		public static string LevelData_level33 = "level33";
		public static string LevelData_level34 = "level34";
		public static string LevelData_level35 = "level35";
		public static string LevelData_level36 = "level36";
		public static string LevelData_level37 = "level37";
		public static string LevelData_level38 = "level38";
		public static string LevelData_level39 = "level39";
		public static string LevelData_level40 = "level40";
		public static string LevelData_level41 = "level41";
		public static string LevelData_level42 = "level42";
		public static string LevelData_level43 = "level43";
		public static string LevelData_level44 = "level44";
		public static string LevelData_level45 = "level45";
		public static string LevelData_level46 = "level46";
		public static string LevelData_level47 = "level47";
		public static string LevelData_level48 = "level48";
		public static string LevelData_level49 = "level49";
		public static string LevelData_level50 = "level50";
		public static string LevelData_level51 = "level51";
		public static string LevelData_level52 = "level52";
		public static string LevelData_level53 = "level53";
		public static string LevelData_level54 = "level54";
		public static string LevelData_level55 = "level55";
		public static string LevelData_level56 = "level56";
		public static string LevelData_level57 = "level57";
		public static string LevelData_level58 = "level58";
		public static string LevelData_level59 = "level59";
		public static string LevelData_level60 = "level60";
		public static string LevelData_level61 = "level61";
		public static string LevelData_level62 = "level62";
		public static string LevelData_level63 = "level63";
		public static string LevelData_level64 = "level64";
		public static string LevelData_level65 = "level65";
		public static string LevelData_level66 = "level66";
		public static string LevelData_level67 = "level67";
		public static string LevelData_level68 = "level68";
		public static string LevelData_level69 = "level69";
		public static string LevelData_level70 = "level70";
		public static string LevelData_level71 = "level71";
		public static string LevelData_level72 = "level72";
		public static string LevelData_level73 = "level73";
		public static string LevelData_level74 = "level74";
		public static string LevelData_level75 = "level75";
		public static string LevelData_level76 = "level76";
		public static string LevelData_level77 = "level77";
		public static string LevelData_level78 = "level78";
		public static string LevelData_level79 = "level79";
		public static string LevelData_level80 = "level80";
		public static string LevelData_level81 = "level81";
		public static string LevelData_level82 = "level82";
		public static string LevelData_level83 = "level83";
		public static string LevelData_level84 = "level84";
		public static string LevelData_level85 = "level85";
		public static string LevelData_level86 = "level86";
		public static string LevelData_level87 = "level87";
		public static string LevelData_level88 = "level88";
		public static string LevelData_level89 = "level89";
		public static string LevelData_level90 = "level90";
		public static string LevelData_level91 = "level91";
		public static string LevelData_level92 = "level92";
		public static string LevelData_level93 = "level93";
		public static string LevelData_level94 = "level94";
		public static string LevelData_level95 = "level95";
		public static string LevelData_level96 = "level96";
		public static string LevelData_level97 = "level97";
		public static string LevelData_level98 = "level98";
		public static string LevelData_level99 = "level99";
		/// <summary>
		/// From here the values have three digits. The number is everything after the five-letter
		/// "level" prefix, not a fixed-width tail: "level100" yields 100 and "level9" yields 9.
		/// </summary>
		public static string LevelData_level100 = "level100";
		public static string LevelData_level101 = "level101";
		public static string LevelData_level102 = "level102";
		public static string LevelData_level103 = "level103";
		public static string LevelData_level104 = "level104";
		public static string LevelData_level105 = "level105";
		public static string LevelData_level106 = "level106";
		public static string LevelData_level107 = "level107";
		public static string LevelData_level108 = "level108";
		public static string LevelData_level109 = "level109";
		public static string LevelData_level110 = "level110";
		public static string LevelData_level111 = "level111";
		public static string LevelData_level112 = "level112";
		public static string LevelData_level113 = "level113";
		public static string LevelData_level114 = "level114";
		public static string LevelData_level115 = "level115";
		public static string LevelData_level116 = "level116";
		public static string LevelData_level117 = "level117";
		public static string LevelData_level118 = "level118";
		public static string LevelData_level119 = "level119";
		/// <summary>
		/// level120 is the highest level key. No count of levels is stored beside these fields, so
		/// the range is known here only from the highest field.
		/// </summary>
		public static string LevelData_level120 = "level120";
		/// <summary>
		/// Car keys run from car1 to car16. Each one is also the leading part of that car's item
		/// keys below, followed by an underscore. For example, Car_car3 holds "car3", and "car3" +
		/// "_Wheel" + 2 gives "car3_Wheel2", which is the value of Item_car3_Wheel2.
		/// </summary>
		public static string Car_car1 = "car1";
		public static string Car_car2 = "car2";
		public static string Car_car3 = "car3";
		public static string Car_car4 = "car4";
		public static string Car_car5 = "car5";
		public static string Car_car6 = "car6";
		public static string Car_car7 = "car7";
		public static string Car_car8 = "car8";
		public static string Car_car9 = "car9";
		/// <summary>
		/// From car10 on, a bare text prefix test stops being exact. "car1" is a prefix of "car10"
		/// and of "car16_Paint1", so only "car1_", with the underscore, singles out the car1 item
		/// values.
		/// </summary>
		public static string Car_car10 = "car10";
		public static string Car_car11 = "car11";
		public static string Car_car12 = "car12";
		public static string Car_car13 = "car13";
		public static string Car_car14 = "car14";
		public static string Car_car15 = "car15";
		/// <summary>
		/// car16 is the last car key. Every car from 1 to 16 has its own block of 15 item fields
		/// below.
		/// </summary>
		public static string Car_car16 = "car16";
		/// <summary>
		/// Item keys come in blocks of 15 per car, in the same order for every car: Paint1 to
		/// Paint5, then Borad1 to Borad5, then Wheel1 to Wheel5. Take car number c, kind index k (0
		/// for Paint, 1 for Borad, 2 for Wheel) and suffix n from 1 to 5. The field is then at
		/// zero-based position 15*(c-1) + 5*k + (n-1) within this group. For car2 Borad3 that is 15
		/// + 5 + 2 = 22, the 23rd item field.
		/// </summary>
		public static string Item_car1_Paint1 = "car1_Paint1";
		public static string Item_car1_Paint2 = "car1_Paint2";
		public static string Item_car1_Paint3 = "car1_Paint3";
		public static string Item_car1_Paint4 = "car1_Paint4";
		public static string Item_car1_Paint5 = "car1_Paint5";
		/// <summary>
		/// "Borad" appears with this exact spelling in both field name and value, for all 16 cars.
		/// Any key built from text must use the same spelling, or it will match none of these
		/// values.
		/// </summary>
		public static string Item_car1_Borad1 = "car1_Borad1";
		public static string Item_car1_Borad2 = "car1_Borad2";
		public static string Item_car1_Borad3 = "car1_Borad3";
		public static string Item_car1_Borad4 = "car1_Borad4";
		public static string Item_car1_Borad5 = "car1_Borad5";
		/// <summary>
		/// The Wheel keys close each car's block. Suffix numbers stop at 5 for every kind, so no
		/// Paint6, Borad6 or Wheel6 key exists for any car.
		/// </summary>
		public static string Item_car1_Wheel1 = "car1_Wheel1";
		public static string Item_car1_Wheel2 = "car1_Wheel2";
		public static string Item_car1_Wheel3 = "car1_Wheel3";
		public static string Item_car1_Wheel4 = "car1_Wheel4";
		public static string Item_car1_Wheel5 = "car1_Wheel5";
		/// <summary>
		/// Each new block changes only the car number while the kind and suffix parts repeat. So
		/// "car2_Paint1" differs from "car1_Paint1" only in the digit after "car".
		/// </summary>
		public static string Item_car2_Paint1 = "car2_Paint1";
		public static string Item_car2_Paint2 = "car2_Paint2";
		public static string Item_car2_Paint3 = "car2_Paint3";
		public static string Item_car2_Paint4 = "car2_Paint4";
		public static string Item_car2_Paint5 = "car2_Paint5";
		public static string Item_car2_Borad1 = "car2_Borad1";
		public static string Item_car2_Borad2 = "car2_Borad2";
		public static string Item_car2_Borad3 = "car2_Borad3";
		public static string Item_car2_Borad4 = "car2_Borad4";
		public static string Item_car2_Borad5 = "car2_Borad5";
		public static string Item_car2_Wheel1 = "car2_Wheel1";
		public static string Item_car2_Wheel2 = "car2_Wheel2";
		public static string Item_car2_Wheel3 = "car2_Wheel3";
		public static string Item_car2_Wheel4 = "car2_Wheel4";
		public static string Item_car2_Wheel5 = "car2_Wheel5";
		public static string Item_car3_Paint1 = "car3_Paint1";
		public static string Item_car3_Paint2 = "car3_Paint2";
		public static string Item_car3_Paint3 = "car3_Paint3";
		public static string Item_car3_Paint4 = "car3_Paint4";
		public static string Item_car3_Paint5 = "car3_Paint5";
		public static string Item_car3_Borad1 = "car3_Borad1";
		public static string Item_car3_Borad2 = "car3_Borad2";
		public static string Item_car3_Borad3 = "car3_Borad3";
		public static string Item_car3_Borad4 = "car3_Borad4";
		public static string Item_car3_Borad5 = "car3_Borad5";
		public static string Item_car3_Wheel1 = "car3_Wheel1";
		public static string Item_car3_Wheel2 = "car3_Wheel2";
		public static string Item_car3_Wheel3 = "car3_Wheel3";
		public static string Item_car3_Wheel4 = "car3_Wheel4";
		public static string Item_car3_Wheel5 = "car3_Wheel5";
		public static string Item_car4_Paint1 = "car4_Paint1";
		public static string Item_car4_Paint2 = "car4_Paint2";
		public static string Item_car4_Paint3 = "car4_Paint3";
		public static string Item_car4_Paint4 = "car4_Paint4";
		public static string Item_car4_Paint5 = "car4_Paint5";
		public static string Item_car4_Borad1 = "car4_Borad1";
		public static string Item_car4_Borad2 = "car4_Borad2";
		public static string Item_car4_Borad3 = "car4_Borad3";
		public static string Item_car4_Borad4 = "car4_Borad4";
		public static string Item_car4_Borad5 = "car4_Borad5";
		public static string Item_car4_Wheel1 = "car4_Wheel1";
		public static string Item_car4_Wheel2 = "car4_Wheel2";
		public static string Item_car4_Wheel3 = "car4_Wheel3";
		public static string Item_car4_Wheel4 = "car4_Wheel4";
		public static string Item_car4_Wheel5 = "car4_Wheel5";
		public static string Item_car5_Paint1 = "car5_Paint1";
		public static string Item_car5_Paint2 = "car5_Paint2";
		public static string Item_car5_Paint3 = "car5_Paint3";
		public static string Item_car5_Paint4 = "car5_Paint4";
		public static string Item_car5_Paint5 = "car5_Paint5";
		public static string Item_car5_Borad1 = "car5_Borad1";
		public static string Item_car5_Borad2 = "car5_Borad2";
		public static string Item_car5_Borad3 = "car5_Borad3";
		public static string Item_car5_Borad4 = "car5_Borad4";
		public static string Item_car5_Borad5 = "car5_Borad5";
		public static string Item_car5_Wheel1 = "car5_Wheel1";
		public static string Item_car5_Wheel2 = "car5_Wheel2";
		public static string Item_car5_Wheel3 = "car5_Wheel3";
		public static string Item_car5_Wheel4 = "car5_Wheel4";
		public static string Item_car5_Wheel5 = "car5_Wheel5";
		public static string Item_car6_Paint1 = "car6_Paint1";
		public static string Item_car6_Paint2 = "car6_Paint2";
		public static string Item_car6_Paint3 = "car6_Paint3";
		public static string Item_car6_Paint4 = "car6_Paint4";
		public static string Item_car6_Paint5 = "car6_Paint5";
		public static string Item_car6_Borad1 = "car6_Borad1";
		public static string Item_car6_Borad2 = "car6_Borad2";
		public static string Item_car6_Borad3 = "car6_Borad3";
		public static string Item_car6_Borad4 = "car6_Borad4";
		public static string Item_car6_Borad5 = "car6_Borad5";
		public static string Item_car6_Wheel1 = "car6_Wheel1";
		public static string Item_car6_Wheel2 = "car6_Wheel2";
		public static string Item_car6_Wheel3 = "car6_Wheel3";
		public static string Item_car6_Wheel4 = "car6_Wheel4";
		public static string Item_car6_Wheel5 = "car6_Wheel5";
		public static string Item_car7_Paint1 = "car7_Paint1";
		public static string Item_car7_Paint2 = "car7_Paint2";
		public static string Item_car7_Paint3 = "car7_Paint3";
		public static string Item_car7_Paint4 = "car7_Paint4";
		public static string Item_car7_Paint5 = "car7_Paint5";
		public static string Item_car7_Borad1 = "car7_Borad1";
		public static string Item_car7_Borad2 = "car7_Borad2";
		public static string Item_car7_Borad3 = "car7_Borad3";
		public static string Item_car7_Borad4 = "car7_Borad4";
		public static string Item_car7_Borad5 = "car7_Borad5";
		public static string Item_car7_Wheel1 = "car7_Wheel1";
		public static string Item_car7_Wheel2 = "car7_Wheel2";
		public static string Item_car7_Wheel3 = "car7_Wheel3";
		public static string Item_car7_Wheel4 = "car7_Wheel4";
		public static string Item_car7_Wheel5 = "car7_Wheel5";
		public static string Item_car8_Paint1 = "car8_Paint1";
		public static string Item_car8_Paint2 = "car8_Paint2";
		public static string Item_car8_Paint3 = "car8_Paint3";
		public static string Item_car8_Paint4 = "car8_Paint4";
		public static string Item_car8_Paint5 = "car8_Paint5";
		public static string Item_car8_Borad1 = "car8_Borad1";
		public static string Item_car8_Borad2 = "car8_Borad2";
		public static string Item_car8_Borad3 = "car8_Borad3";
		public static string Item_car8_Borad4 = "car8_Borad4";
		public static string Item_car8_Borad5 = "car8_Borad5";
		public static string Item_car8_Wheel1 = "car8_Wheel1";
		public static string Item_car8_Wheel2 = "car8_Wheel2";
		public static string Item_car8_Wheel3 = "car8_Wheel3";
		public static string Item_car8_Wheel4 = "car8_Wheel4";
		public static string Item_car8_Wheel5 = "car8_Wheel5";
		public static string Item_car9_Paint1 = "car9_Paint1";
		public static string Item_car9_Paint2 = "car9_Paint2";
		public static string Item_car9_Paint3 = "car9_Paint3";
		public static string Item_car9_Paint4 = "car9_Paint4";
		public static string Item_car9_Paint5 = "car9_Paint5";
		public static string Item_car9_Borad1 = "car9_Borad1";
		public static string Item_car9_Borad2 = "car9_Borad2";
		public static string Item_car9_Borad3 = "car9_Borad3";
		public static string Item_car9_Borad4 = "car9_Borad4";
		public static string Item_car9_Borad5 = "car9_Borad5";
		public static string Item_car9_Wheel1 = "car9_Wheel1";
		public static string Item_car9_Wheel2 = "car9_Wheel2";
		public static string Item_car9_Wheel3 = "car9_Wheel3";
		public static string Item_car9_Wheel4 = "car9_Wheel4";
		public static string Item_car9_Wheel5 = "car9_Wheel5";
		/// <summary>
		/// From car10 on, the car part has two digits, so item values are one character longer.
		/// "car10_Paint1" has 12 characters, against 11 for "car9_Paint1". Splitting on the
		/// underscore, rather than at a fixed offset, keeps the car part and the kind part apart
		/// for both lengths.
		/// </summary>
		public static string Item_car10_Paint1 = "car10_Paint1";
		public static string Item_car10_Paint2 = "car10_Paint2";
		public static string Item_car10_Paint3 = "car10_Paint3";
		public static string Item_car10_Paint4 = "car10_Paint4";
		public static string Item_car10_Paint5 = "car10_Paint5";
		public static string Item_car10_Borad1 = "car10_Borad1";
		public static string Item_car10_Borad2 = "car10_Borad2";
		public static string Item_car10_Borad3 = "car10_Borad3";
		public static string Item_car10_Borad4 = "car10_Borad4";
		public static string Item_car10_Borad5 = "car10_Borad5";
		public static string Item_car10_Wheel1 = "car10_Wheel1";
		public static string Item_car10_Wheel2 = "car10_Wheel2";
		public static string Item_car10_Wheel3 = "car10_Wheel3";
		public static string Item_car10_Wheel4 = "car10_Wheel4";
		public static string Item_car10_Wheel5 = "car10_Wheel5";
		public static string Item_car11_Paint1 = "car11_Paint1";
		public static string Item_car11_Paint2 = "car11_Paint2";
		public static string Item_car11_Paint3 = "car11_Paint3";
		public static string Item_car11_Paint4 = "car11_Paint4";
		public static string Item_car11_Paint5 = "car11_Paint5";
		public static string Item_car11_Borad1 = "car11_Borad1";
		public static string Item_car11_Borad2 = "car11_Borad2";
		public static string Item_car11_Borad3 = "car11_Borad3";
		public static string Item_car11_Borad4 = "car11_Borad4";
		public static string Item_car11_Borad5 = "car11_Borad5";
		public static string Item_car11_Wheel1 = "car11_Wheel1";
		public static string Item_car11_Wheel2 = "car11_Wheel2";
		public static string Item_car11_Wheel3 = "car11_Wheel3";
		public static string Item_car11_Wheel4 = "car11_Wheel4";
		public static string Item_car11_Wheel5 = "car11_Wheel5";
		public static string Item_car12_Paint1 = "car12_Paint1";
		public static string Item_car12_Paint2 = "car12_Paint2";
		public static string Item_car12_Paint3 = "car12_Paint3";
		public static string Item_car12_Paint4 = "car12_Paint4";
		public static string Item_car12_Paint5 = "car12_Paint5";
		public static string Item_car12_Borad1 = "car12_Borad1";
		public static string Item_car12_Borad2 = "car12_Borad2";
		public static string Item_car12_Borad3 = "car12_Borad3";
		public static string Item_car12_Borad4 = "car12_Borad4";
		public static string Item_car12_Borad5 = "car12_Borad5";
		public static string Item_car12_Wheel1 = "car12_Wheel1";
		public static string Item_car12_Wheel2 = "car12_Wheel2";
		public static string Item_car12_Wheel3 = "car12_Wheel3";
		public static string Item_car12_Wheel4 = "car12_Wheel4";
		public static string Item_car12_Wheel5 = "car12_Wheel5";
		public static string Item_car13_Paint1 = "car13_Paint1";
		public static string Item_car13_Paint2 = "car13_Paint2";
		public static string Item_car13_Paint3 = "car13_Paint3";
		public static string Item_car13_Paint4 = "car13_Paint4";
		public static string Item_car13_Paint5 = "car13_Paint5";
		public static string Item_car13_Borad1 = "car13_Borad1";
		public static string Item_car13_Borad2 = "car13_Borad2";
		public static string Item_car13_Borad3 = "car13_Borad3";
		public static string Item_car13_Borad4 = "car13_Borad4";
		public static string Item_car13_Borad5 = "car13_Borad5";
		public static string Item_car13_Wheel1 = "car13_Wheel1";
		public static string Item_car13_Wheel2 = "car13_Wheel2";
		public static string Item_car13_Wheel3 = "car13_Wheel3";
		public static string Item_car13_Wheel4 = "car13_Wheel4";
		public static string Item_car13_Wheel5 = "car13_Wheel5";
		public static string Item_car14_Paint1 = "car14_Paint1";
		public static string Item_car14_Paint2 = "car14_Paint2";
		public static string Item_car14_Paint3 = "car14_Paint3";
		public static string Item_car14_Paint4 = "car14_Paint4";
		public static string Item_car14_Paint5 = "car14_Paint5";
		public static string Item_car14_Borad1 = "car14_Borad1";
		public static string Item_car14_Borad2 = "car14_Borad2";
		public static string Item_car14_Borad3 = "car14_Borad3";
		public static string Item_car14_Borad4 = "car14_Borad4";
		public static string Item_car14_Borad5 = "car14_Borad5";
		public static string Item_car14_Wheel1 = "car14_Wheel1";
		public static string Item_car14_Wheel2 = "car14_Wheel2";
		public static string Item_car14_Wheel3 = "car14_Wheel3";
		public static string Item_car14_Wheel4 = "car14_Wheel4";
		public static string Item_car14_Wheel5 = "car14_Wheel5";
		public static string Item_car15_Paint1 = "car15_Paint1";
		public static string Item_car15_Paint2 = "car15_Paint2";
		public static string Item_car15_Paint3 = "car15_Paint3";
		public static string Item_car15_Paint4 = "car15_Paint4";
		public static string Item_car15_Paint5 = "car15_Paint5";
		public static string Item_car15_Borad1 = "car15_Borad1";
		public static string Item_car15_Borad2 = "car15_Borad2";
		public static string Item_car15_Borad3 = "car15_Borad3";
		public static string Item_car15_Borad4 = "car15_Borad4";
		public static string Item_car15_Borad5 = "car15_Borad5";
		public static string Item_car15_Wheel1 = "car15_Wheel1";
		public static string Item_car15_Wheel2 = "car15_Wheel2";
		public static string Item_car15_Wheel3 = "car15_Wheel3";
		public static string Item_car15_Wheel4 = "car15_Wheel4";
		public static string Item_car15_Wheel5 = "car15_Wheel5";
		/// <summary>
		/// car16's block is the last in the item group. Its Wheel5 field is the 240th item key,
		/// which is 16 cars times 15 keys per car.
		/// </summary>
		public static string Item_car16_Paint1 = "car16_Paint1";
		public static string Item_car16_Paint2 = "car16_Paint2";
		public static string Item_car16_Paint3 = "car16_Paint3";
		public static string Item_car16_Paint4 = "car16_Paint4";
		public static string Item_car16_Paint5 = "car16_Paint5";
		public static string Item_car16_Borad1 = "car16_Borad1";
		public static string Item_car16_Borad2 = "car16_Borad2";
		public static string Item_car16_Borad3 = "car16_Borad3";
		public static string Item_car16_Borad4 = "car16_Borad4";
		public static string Item_car16_Borad5 = "car16_Borad5";
		public static string Item_car16_Wheel1 = "car16_Wheel1";
		public static string Item_car16_Wheel2 = "car16_Wheel2";
		public static string Item_car16_Wheel3 = "car16_Wheel3";
		public static string Item_car16_Wheel4 = "car16_Wheel4";
		public static string Item_car16_Wheel5 = "car16_Wheel5";
		/// <summary>
		/// UserData is the only key in its group, and the only value in the class with no digits.
		/// It also begins with a capital letter, unlike the all-lowercase level, car and scene
		/// values, so any case-sensitive comparison must keep "UserData" exactly as written.
		/// </summary>
		public static string UserData_UserData = "UserData";
		/// <summary>
		/// Scene keys run without gaps from scene1 to scene12, in the same word-plus-number form as
		/// the level keys. As text, "scene10" sorts before "scene2", so any ordered listing needs
		/// the parsed number here too.
		/// </summary>
		public static string SceneData_scene1 = "scene1";
		public static string SceneData_scene2 = "scene2";
		public static string SceneData_scene3 = "scene3";
		public static string SceneData_scene4 = "scene4";
		public static string SceneData_scene5 = "scene5";
		public static string SceneData_scene6 = "scene6";
		public static string SceneData_scene7 = "scene7";
		public static string SceneData_scene8 = "scene8";
		public static string SceneData_scene9 = "scene9";
		public static string SceneData_scene10 = "scene10";
		public static string SceneData_scene11 = "scene11";
		/// <summary>
		/// scene12 is the last field, bringing the total to 389 fields (120 + 16 + 240 + 1 + 12).
		/// Every value in the class is distinct, so no two fields hold the same key.
		/// </summary>
		public static string SceneData_scene12 = "scene12";
	}
}
