/*
 * Holds one person record read from a binary stream. It also holds display fields the reader
 * constructor does not fill, such as names, club and nation names, Age, CA and PA. The constructor
 * consumes 74 bytes in fixed order and scales wage and value as it reads. Job combines ClubName
 * and NationName according to which contract IDs are -1. XML serialization leaves out PlayingData
 * and NonPlayingData.
 */
using System.IO;
using lite.iscoutfmm2017.dalleno.FMMUtils;
using lite.iscoutfmm2017.dalleno.ViewModels;
using System.Xml.Serialization;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class Person
    {
        public short ID;
        public int PictureID;
        public short FirstNameID;
        public short SecondNameID;
        public short CommonNameID;
        public string FullName;
        public string FirstName;
        public string SecondName;
        public string CommonName;
        public FMMDate DateOfBirth;
        public short Nationality;
        public short SecondNationality;
        public string NationalityName;
        public string SecondNationalityName;
        public short ClubContracted;
        public byte ClubJob;
        public string ClubRoleName { get; set; }
        public string ClubRoleShortName { get; set; }
        public FMMDate ClubContractStart;
        public byte UnknownByte;
        public FMMDate ClubContractExpires;
        public int Wage;
        public int Value;
        public string shortValue;
        /// <summary>
        /// When both contract IDs are set, gives "ClubName/NationName". With only a nation
        /// contract, gives NationName; in every other case, ClubName. Example: ClubContracted 12
        /// and NationClubContracted -1 yields ClubName.
        /// </summary>
        public string Job {
            get { 
            if (this.NationClubContracted != -1 && this.ClubContracted != -1) {
                    return (ClubName + "/" + NationName );                    
                }
            else if (this.NationClubContracted != -1 && this.ClubContracted == -1) {
                       return (NationName);
                    }                 
            return (ClubName);
                }
           }
        /// <summary>
        /// Starts empty, so Job returns an empty string for someone with neither contract unless
        /// this is assigned.
        /// </summary>
        public string ClubName = string.Empty;

        public short NationClubContracted;
        public string NationName;
        public byte NationJob;
        public FMMDate NationContractStart;
        public FMMDate NationContractExpires;
        public byte InternationalApps;
        public byte InternationalGoals;
        public byte Adaptability;
        public byte Ambition;
        public byte Determination;
        public byte Loyalty;
        public byte Pressure;
        public byte Professionalism;
        public byte Sportsmanship;
        public byte Temperament;
        public short PlayingDataID;
        public short NonPlayingDataID;
        public short CoachID;
        public short ScoutId;
        public short PhysioId;
        public short FavouriteClub;
        /// <summary>
        /// The "-" defaults stand until a name is assigned; the reader constructor sets only the
        /// matching IDs.
        /// </summary>
        public string FavouriteClubName = "-";
        public short FavouritePerson;
        public string FavouritePersonName = "-";
        public short DislikedPerson;
        public string DislikedPersonName = "-";
        public byte GenderFlag;

        /// <summary>
        /// XmlSerializer skips this field and NonPlayingData, so a serialized Person carries
        /// neither and a deserialized one has both null.
        /// </summary>
        [XmlIgnore]
        public Player PlayingData;
        [XmlIgnore]
        public NonPlayer NonPlayingData;
        public Coach CoachData;
        public Scouts ScoutData;
        public string ScoutPosition = "-";
        public string BestFoot = "-";
        public Physio PhysioData;
        public StaffViewModel StaffViewModel;
        public int Age;
        public int RightFoot;
        public int LeftFoot;
        public int CA;
        public int PA;

        public Person()
        {
        }

        public Person(BinaryReader reader)
        {
            ID = reader.ReadInt16();
            PictureID = reader.ReadInt32();
            FirstNameID = reader.ReadInt16();
            SecondNameID = reader.ReadInt16();
            CommonNameID = reader.ReadInt16();
            // ReadDate consumes two shorts, day first, then year.
            DateOfBirth = reader.ReadDate();
            Nationality = reader.ReadInt16();
            SecondNationality = reader.ReadInt16();
            // Job treats -1 here as having no nation contract.
            NationClubContracted = reader.ReadInt16();
            NationJob = reader.ReadByte();
            NationContractStart = reader.ReadDate();
            NationContractExpires = reader.ReadDate();
            InternationalApps = reader.ReadByte();
            InternationalGoals = reader.ReadByte();
            ClubContracted = reader.ReadInt16();
            ClubJob = reader.ReadByte();
            ClubContractStart = reader.ReadDate();
            // This byte sits between the two club dates and must be consumed to keep the expiry
            // date aligned.
            UnknownByte = reader.ReadByte();
            ClubContractExpires = reader.ReadDate();
            // Wage is stored in tens and read signed: a raw 2500 gives 25000.
            Wage = reader.ReadInt16() * 10;
            // Value is stored in thousands and read unsigned: a raw 1200 gives 1,200,000, and the
            // largest raw value 65535 gives 65,535,000, which fits an int.
            Value = reader.ReadUInt16() * 1000;
            Adaptability = reader.ReadByte();
            Ambition = reader.ReadByte();
            Determination = reader.ReadByte();
            Loyalty = reader.ReadByte();
            Pressure = reader.ReadByte();
            Professionalism = reader.ReadByte();
            Sportsmanship = reader.ReadByte();
            Temperament = reader.ReadByte();
            PlayingDataID = reader.ReadInt16();
            NonPlayingDataID = reader.ReadInt16();
            CoachID = reader.ReadInt16();
            ScoutId = reader.ReadInt16();
            PhysioId = reader.ReadInt16();
            FavouriteClub = reader.ReadInt16();
            FavouritePerson = reader.ReadInt16();
            DislikedPerson = reader.ReadInt16();
            GenderFlag = reader.ReadByte();
        }
    }

}
