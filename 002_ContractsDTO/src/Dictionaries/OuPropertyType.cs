/*
 * Lists the kinds of characteristic an OU record can carry, as a long-backed enum whose numbers
 * are set by hand rather than by declaration order, and adds a second enum of value kinds. Blank
 * lines group the members, yet numbers inside a group jump between distant ranges, so a member's
 * position says nothing about its value. Each number appears only once, so converting a value back
 * to a name always yields a single member. Because every value is written out, a new member must
 * take a number that no existing group already uses.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип характеристики ОУ", "")]
    public enum OuPropertyType : long
    {
        /// <summary>
        /// This group mixes 0–4 with 200–203, so ordering the members by value does not keep the
        /// group together.
        /// </summary>
        TotalRoomSquare = 0,
        BuildingUnderOpControl = 1,
        RoomsUnderLease = 2,
        OwnRooms = 3,
        OwnRoomsLeased = 4,
        /// <summary>
        /// The 200 block is also used lower down for 204–209, so check any new number in this range
        /// against those members first.
        /// </summary>
        BuildingCount = 200,
        StudyBuildingCount = 201,
        RepairStudyBuildingCount = 202,
        BrokenStudyBuildingCount = 203,

        /// <summary>
        /// Numbering resumes at 5, right after the 4 above, and this group runs through 21 without
        /// gaps.
        /// </summary>
        StudyCorpBuiltInYear = 5,
        IsTypicalBuilding = 6,
        StudyCorpFloorNumber = 7,
        StudyCorpWallMaterial = 8,
        NumberOfBuildings = 9,
        PlacesInBuildingsByDesign = 10,
        SquareOfStudyBuildings = 11,
        CabinetNumber = 12,
        CabinetNumber14 = 13,
        CabinetNumber511 = 14,
        CabinetSquare = 15,
        StudyCorpNeedsCapRemont = 16,
        IsInEmergency = 17,
        HasWaterSupply = 18,
        HasSewers = 19,
        HasCentralHeating = 20,
        HasEverything = 21,

        /// <summary>
        /// Runs 22 to 35 in order, continuing directly from the group above.
        /// </summary>
        SleepingCorpBuiltInYear = 22,
        SleepingCorpTotalSquare = 23,
        SleepingCorpFloorNumber = 24,
        SleepingCorpWallMaterial = 25,
        SleepingCorpNeedsCapRemont = 26,
        SleepingRooms = 27,
        SleepingRoomsForFamily = 28,
        SleepingRoomsTotalSquare = 29,
        BytRooms = 30,
        BytRoomsTotalSquare = 31,
        StoreRooms = 32,
        StoreRoomsTotalSquare = 33,
        WCRooms = 34,
        WCRoomsTotalSquare = 35,

        /// <summary>
        /// Runs 36 to 61 without gaps, the longest unbroken stretch in the enum.
        /// </summary>
        HozCorpBuiltInYear = 36,
        HozCorpTotalSquare = 37,
        HozCorpFloorNumber = 38,
        HozCorpWallMaterial = 39,
        HozCorpNeedsCapRemont = 40,
        HasBathroom = 41,
        BathroomTotalSquare = 42,
        HasSauna = 43,
        SaunaTotalSquare = 44,
        ShowerRooms = 45,
        ShowerRoomsTotalSquare = 46,
        HasLaundry = 47,
        LaundryTotalSquare = 48,
        HasGarage = 49,
        GarageTotalSquare = 50,
        NumberOfBoxes = 51,
        SportZalNumber = 52,
        SportZalSquare = 53,
        SportGround = 54,
        HasShootingGallery = 55,
        SwimmingPool = 56,
        SwimmingPoolSquare = 57,
        TraingingHall = 58,
        ExperimentalZone = 59,
        SportZone = 60,
        RecreationZone = 61,

        /// <summary>
        /// Only this member continues the small sequence; the next two take 174 and 175 from a
        /// later range.
        /// </summary>
        TotalComputers = 62,
        ComputersFromLastTwoReportPeriods = 174,
        ComputersUsedForStudy = 175,
        /// <summary>
        /// The sequence picks up again at 63 after the two inserts, and the group ends at 66.
        /// </summary>
        ComputersInITRooms = 63,
        ComputersInLAN = 64,
        LANInOu = 65,
        InternetComputers = 66,

        TeachingPrograms = 67,
        TestPrograms = 68,
        ElectronicDictionaries = 69,
        ElectronicTextBooks = 70,
        AutomatizationPrograms = 71,
        OuManagementPrograms = 72,
        OtherPrograms = 73,

        WebSite = 74,
        BroadBandConnection = 75,
        /// <summary>
        /// 172 and 173 sit just below the computer group's 174 and 175. This group then takes
        /// 176–181 and 185, while 182–184 belong to other groups.
        /// </summary>
        ITClasses = 172,
        ITClassesWorkPlaces = 173,
        ModemConnection = 176,
        DedicatedLineConnection = 177,
        SatelliteConnection = 178,
        ConnectionMore128 = 179,
        ConnectionLess128 = 180,
        MonthAvgTraffic = 181,
        EMail = 185,

        MedicalPost = 76,
        DoctorRoom = 77,
        DentistRoom = 78,
        ProcedureRoom = 79,
        PhysioRoom = 80,
        Isolator = 81,
        PhyschologyRoom = 82,
        HasWC = 83,
        /// <summary>
        /// These six jump into the 3000s and share that range with the table groups below; for
        /// example, 3034–3036 sit right next to the 3037 used by D9TotalGroups.
        /// </summary>
        Osh1T10LogopedPunkt = 3034,
        Osh1T10StudentInLogopedPunkt = 3035,
        Osh1T10StudentInLogopedPunktInOtherOu = 3036,
        Osh1T10LogopedCabinet = 3115,
        Osh1T10StudentInLogopedCabinet = 3116,
        Osh1T10StudentInLogopedCabinetInOtherOu = 3117,

        Canteen = 84,
        Bufet = 85,
        PlacesInCanteen = 86,
        PlacesInCanteenNotGood = 87,
        OuPlacesInCanteen = 88,
        StudentsHotFood = 89,
        /// <summary>
        /// 182 puts this member outside the group's run of 84–89.
        /// </summary>
        StudentsHotFoodPriv = 182,

        LibraryFund = 90,
        StudyBook = 91,
        Fiction = 92,
        PaperDocuments = 93,
        ElectronicDocuments = 94,
        AudioVideoDocuments = 95,
        MicroForms = 96,

        PlacesInLibrary = 97,
        CabinsInLibrary = 98,
        /// <summary>
        /// 209 is the top of the 200 block that BuildingCount and the fire group also use.
        /// </summary>
        ElectronicLibrary = 209,
        ActingHall = 99,
        LectionHall = 100,
        LogopedRoom = 101,
        Museum = 102,
        Workshop14 = 103,
        WorkshopMetal = 104,
        WorkshopMetalPlaces = 105,
        WorkshopWood = 106,
        WorkshopWoodPlaces = 107,
        WorkshopMetalAndWood = 108,
        WorkshopMetalAndWoodPlaces = 109,
        WorkshopService = 110,
        WorkshopServicePlaces = 111,
        WorkshopProduction = 112,
        WorkshopProductionPlaces = 113,

        /// <summary>
        /// The step from 113 to 116 skips 114 and 115. TractorsForStudy in the vehicle group takes
        /// 115, and no member uses 114.
        /// </summary>
        StudyBaseExperimentalGround = 116,
        StudyBaseExperimentalGroundSquare = 117,
        AgricultureGround = 118,
        AgricultureGroundSquare = 119,
        MultimediaProjector = 120,
        MultimediaComputer = 121,
        PrinterA4Laser = 122,
        PrinterA4ColorInkJet = 123,
        OverheadProjector = 124,
        GrafoProjector = 125,
        Codoscope = 126,
        TapeRecorders = 127,
        VideoCasseteRecorders = 128,
        CDorDVDPlayers = 129,
        SlideProjector = 130,

        MusicCenter = 131,
        Scanners = 132,
        DigitalPhotoCamera = 133,
        DigitalVideCamera = 134,
        Copiers = 135,
        RadioCenter = 136,
        TvStudio = 137,

        FireAlarm = 138,
        Security = 139,
        VideoMonitoring = 140,
        PermissionSystem = 141,
        AlarmButton = 142,
        TerritoryLight = 143,
        FireExtinguisher = 144,
        FireExtinguishersPhysics = 145,
        FireExtinguisherITRooms = 146,
        FireExtinguisherChemistry = 147,
        FireExtinguisherWorkshops = 148,
        /// <summary>
        /// 206–208 come from the 200 block, between the vehicle group's 204–205 and the 209 used
        /// above.
        /// </summary>
        SmokeGauges = 206,
        FireHydrants = 207,
        GuardCount = 208,

        TotalVehicles = 149,
        TotalBuses = 150,
        TotalCars = 151,
        TotalTrucks = 152,
        Tractors = 153,
        /// <summary>
        /// 115 sits out of order here and fills the number that the study-base group skipped.
        /// </summary>
        TractorsForStudy = 115,
        OtherAgricultureVehicles = 154,
        StudentsTransport = 183,
        StudentsTransportPlaces = 184,
        WorkerVehicles = 204,
        StudyVehicles = 205,

        /// <summary>
        /// 155–160 continue the 149–154 numbering of the vehicle group.
        /// </summary>
        RKPMOParticipant = 155,
        HasNSOT = 156,
        HasReglamentForFSNDistribution = 157,
        FSNDistributionOrgan = 158,
        FinanceByNorma = 159,
        FinanceIndependence = 160,

        /// <summary>
        /// 161–171 close the small sequence; above it, no member uses 186 to 199.
        /// </summary>
        SanPinToilet = 161,
        SanPinLightning = 162,
        SanPinVentilation = 163,
        SanPinWaterSupply = 164,
        SanPinCanteen = 165,
        SanPinMedicalRooms = 166,
        SanPinTransportPercent = 167,
        PublicFinancialReport = 168,
        SpecialManagementTraining = 169,
        SanPinHeating = 170,
        TeachersRetraining = 171,

        /// <summary>
        /// These large values are set one by one; 41180386 and 41180388 differ by two, and 41180384
        /// is declared after them.
        /// </summary>
        Consultancy = 41180386,
        StudentsConsulted = 41180388,

        TeachersForYouth = 41180384,

        /// <summary>
        /// Six values step by two from 41886825 to 41886835. The pair below uses 41886842 and
        /// 41886840, declared in descending order.
        /// </summary>
        FinishedCommonSchoolLastYear = 41886825,
        FinishedCommonSchoolLastYearExact = 41886827,
        FinishedEveningSchoolLastYear = 41886829,
        FinishedEveningSchoolLastYearExact = 41886831,
        StudentsInVillage = 41886833,
        StudiedInCommonSchoolsLastYear = 41886835,

        SessionModeStudents = 41886842,
        StudyingInYoungGroups = 41886840,

        /// <summary>
        /// Three blocks of three values each fall within 80960113–80960131. Within each block the
        /// steps are uneven, and the second block declares 124 before 122.
        /// </summary>
        OuUsesOwnClassrooms = 80960113,
        OuOwnSquare = 80960115,
        OuOwnClassroomsNumber = 80960117,

        OuUsesOtherOuClassrooms = 80960119,
        OtherOuSquare = 80960124,
        OtherOuClassroomsNumber = 80960122,

        OuUsesOtherOrgsClassrooms = 80960126,
        OtherOrgsSquare = 80960128,
        OtherOrgsClassroomsNumber = 80960131,

        /* ОШ-1 таблица 4 */
        Osh1T4Prihod0 = 45000613,
        /// <summary>
        /// Each Prihod value is the previous one plus two; for example, Prihod1 is 45000615 and
        /// Prihod12 is 45000637.
        /// </summary>
        Osh1T4Prihod1 = 45000615,
        Osh1T4Prihod2 = 45000617,
        Osh1T4Prihod3 = 45000619,
        Osh1T4Prihod4 = 45000621,
        Osh1T4Prihod5 = 45000623,
        Osh1T4Prihod6 = 45000625,
        Osh1T4Prihod7 = 45000627,
        Osh1T4Prihod8 = 45000629,
        Osh1T4Prihod9 = 45000631,
        Osh1T4Prihod10 = 45000633,
        Osh1T4Prihod11 = 45000635,
        Osh1T4Prihod12 = 45000637,

        /// <summary>
        /// Column 6 of table 4 for classes 1 to 12: each takes the odd id after its class's Prihod.
        /// </summary>
        Osh1T4Column6Class1 = 45000616,
        /// <summary>
        /// Each Column6 value is one more than the Prihod of the same class number; for example,
        /// Prihod2 is 45000617 and Column6Class2 is 45000618. No Column6 member exists for class 0.
        /// </summary>
        Osh1T4Column6Class2 = 45000618,
        Osh1T4Column6Class3 = 45000620,
        Osh1T4Column6Class4 = 45000622,
        Osh1T4Column6Class5 = 45000624,
        Osh1T4Column6Class6 = 45000626,
        Osh1T4Column6Class7 = 45000628,
        Osh1T4Column6Class8 = 45000630,
        Osh1T4Column6Class9 = 45000632,
        Osh1T4Column6Class10 = 45000634,
        Osh1T4Column6Class11 = 45000636,
        Osh1T4Column6Class12 = 45000638,

        /* ОШ-1 таблица 6 */
        Osh1T6InternatSchoolVospit = 45000663,
        /// <summary>
        /// Five values step by two from 45000663 to 45000671, above the Prihod and Column6 range.
        /// </summary>
        Osh1T6InternatVospit = 45000665,
        Osh1T6ProdlenVospit = 45000667,
        Osh1T6DoctorsInStaff = 45000669,
        Osh1T6NursesInStaff = 45000671,

        /* ОШ-1 таблица 8 */
        Osh1T8StudentContiniousGroup = 3004,
        /// <summary>
        /// Values here fall between 2980 and 3005, below the 3034 used by the medical group.
        /// </summary>
        Osh1T8StudentContiniousGroup1_4Class = 3005,
        Osh1T8ContiniousGroupClass = 2980,
        Osh1T8ContiniousGroup1_4Class = 2981,

        /* ОШ-1 таблица 12 */
        Osh1T12HasPayService = 2974,
        Osh1T12StudentInPayService = 3003,

        /* ОШ-1 таблица 13 */
        Table13Workplaces812Number = 3041,
        Table13Workplaces812NumberUchP = 3042,

        /* ОШ-1 таблица 14 */
        Osh1T14KruzhokTech = 3043,
        Osh1T14KruzhokTechPlat = 3044,
        Osh1T14KruzhokTechStudents = 3045,
        Osh1T14KruzhokTechStudentsPlat = 3046,
        Osh1T14KruzhokEco = 3047,
        Osh1T14KruzhokEcoPlat = 3048,
        Osh1T14KruzhokEcoStudents = 3049,
        Osh1T14KruzhokEcoStudentsPlat = 3050,
        Osh1T14KruzhokTurist = 3051,
        Osh1T14KruzhokTuristPlat = 3052,
        Osh1T14KruzhokTuristStudents = 3053,
        Osh1T14KruzhokTuristStudentsPlat = 3054,
        Osh1T14KruzhokSport = 3055,
        Osh1T14KruzhokSportPlat = 3056,
        Osh1T14KruzhokSportStudents = 3057,
        Osh1T14KruzhokSportStudentsPlat = 3058,
        Osh1T14KruzhokHudozh = 3059,
        Osh1T14KruzhokHudozhPlat = 3060,
        Osh1T14KruzhokHudozhStudents = 3061,
        Osh1T14KruzhokHudozhStudentsPlat = 3062,
        Osh1T14KruzhokOther = 3063,
        Osh1T14KruzhokOtherPlat = 3064,
        Osh1T14KruzhokOtherStudents = 3065,
        Osh1T14KruzhokOtherStudentsPlat = 3066,
        Osh1T14Kruzhok2Students = 3067,
        Osh1T14Kruzhok2StudentsPlat = 3068,

        /// <summary>
        /// 3037 falls between the medical group's 3036 and 3041 in the group above.
        /// </summary>
        D9TotalGroups = 3037,

        /// <summary>
        /// Negative values are legal because the enum is long-backed. Enum.GetValues sorts by
        /// unsigned magnitude, so these two come after every positive member.
        /// </summary>
        Test = -1,
        Test2 = -2,

        //РИК-83
        Rik83BaseInformaticWorker = 45000591,
        Rik83LogopedWorker = 45000593,
        Rik83PsychologWorker = 45000595,
        Rik83SocyalWorker = 45000597,
        Rik83AddEducationWorker = 45000599
    }

    /// <summary>
    /// A separate int-backed enum of value kinds, with one run at 0–5 and a second at 100–103; 6 to
    /// 99 are unused.
    /// </summary>
    public enum OuPropertyTypeDataType
    {
        BoolType = 0,
        IntType = 1,
        DoubleType = 2,
        StringType = 3,
        DoubleTypeWithNOWord = 4,
        Percent = 5,
        /// <summary>
        /// The second run starts at 100, so the first run can grow to 6 and beyond without
        /// colliding.
        /// </summary>
        OUWallMaterialType = 100,
        HeatingType = 101,
        GuardType = 102,
        FSNOrgan = 103
    }
}
