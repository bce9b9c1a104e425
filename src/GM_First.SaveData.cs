/*
 * Defines the save record nested in GM_First as a struct marked serializable, so Unity's
 * serializer can write and read its public fields. It holds one int and, after it, only string and
 * string-array fields, so every state other than StageState is kept as text. The struct has no
 * logic: the code that fills and reads it decides what each value means. Because it is a value
 * type, assigning it copies every field, but the two arrays inside stay shared references between
 * those copies.
 */
using UnityEngine;

public partial class GM_First : GM_Base
{
    //==============================================================
    // Save/Load系 Start
    [System.SerializableAttribute]
    public struct SaveData
    {
        /// <summary>
        /// StageState is the only numeric field; a new or default SaveData leaves it at 0, so
        /// reading a record that was never filled gives 0 rather than an error.
        /// </summary>
        public int StageState;                                                                                                                             
        /// <summary>
        /// Arrays in a fresh struct are null and must be allocated before any element is set; the
        /// struct fixes no length and ties no ItemName entry to the separate item fields below.
        /// </summary>
        public string[] ItemName;                                                                                                                          
        /// <summary>
        /// Kept as text, unlike StageState, so any numeric use needs parsing by the code that reads
        /// it, and a null value must be handled there.
        /// </summary>
        public string ItemPushNo;                                                                                                                          
        /// <summary>
        /// Second array field; like ItemName, it starts null and has no length set by the struct.
        /// </summary>
        public string[] _ItemBlock;                                                                                                                        
        /// <summary>
        /// From here each item has its own string field instead of an array slot, so adding an item
        /// means adding a field here and setting it wherever a SaveData is built or applied.
        /// </summary>
        public string _ItemSmapho;                                                                                                                         
        public string _ItemSmaphoCase;                                                                                                                     
        public string _ItemPencilSIN;                                                                                                                      
        public string _ItemBattery0;                                                                                                                       
        public string _ItemBattery1;                                                                                                                       
        public string _ItemSpray;                                                                                                                          
        public string _ItemScop;                                                                                                                           
        public string _ItemWashBottole;                                                                                                                    
        public string _ItemKichenBottle;                                                                                                                   
        public string _ItemIcecream;                                                                                                                       
        public string _ItemIcecream2;                                                                                                                      
        public string _ItemGraykey;                                                                                                                        
        public string _ItemSpoon;                                                                                                                          
        public string _ItemCharger;                                                                                                                        
        public string _ItemGlass;                                                                                                                          
        public string _ItemBathBom;                                                                                                                        
        public string _ItemRedKey;                                                                                                                         
        public string _ItemRroller;                                                                                                                        
        public string _ItemBlueKey;                                                                                                                        
        public string _ItemShark;                                                                                                                          
        public string _ItemIronBall;                                                                                                                       
        public string _ItemSlingshot;                                                                                                                      
        public string _ItemGomRoller;                                                                                                                      
        public string _ItemGom;                                                                                                                            
        public string _ItemShelfPen;                                                                                                                       
        public string _ItemPenDocking;                                                                                                                     
        public string _ItemNote;                                                                                                                           
        public string _ItemNoteWriting;                                                                                                                    
        public string _ItemYellowKey;                                                                                                                      
        public string _ItemUSB;                                                                                                                            
        public string _ItemSheet;                                                                                                                          
        /// <summary>
        /// Fields from here on drop the _Item prefix but keep the same string type, so each
        /// recorded state is text and an unset one is null in a new struct.
        /// </summary>
        public string _LivingBoxUpName;                                                                                                                    
        public string _RimokonUpState;                                                                                                                     
        public string _TvBoardBluekey;                                                                                                                     
        public string _TvBoardTenkey1;                                                                                                                     
        /// <summary>
        /// Like every field here, it is matched by name when Unity serializes the struct, so
        /// renaming it stops data written under the old name from filling it.
        /// </summary>
        public string _TvBoardTenkey3;
        public string _BlindDirt;
        public string _ReizoukoTenkey;                                                                                                                     
        public string _FlowerPot;                                                                                                                          
        public string _KitcthenTopLock;                                                                                                                    
        public string _ConsentPlug;                                                                                                                        
        public string _HiyokoBattery;                                                                                                                      
        public string _Bathmirror;                                                                                                                         
        public string _KitcthenDialTenkey;                                                                                                                 
        /// <summary>
        /// _BathSwichtKey and _BathSwichtBtn are independent fields; nothing in the struct links
        /// their values.
        /// </summary>
        public string _BathSwichtKey;                                                                                                                      
        public string _BathSwichtBtn;                                                                                                                      
        public string _BathbomAnime;                                                                                                                       
        public string _ShelfPenAnime;                                                                                                                      
        public string _TopShinkTenkey;                                                                                                                     
        public string _BottomShinkTenkey;                                                                                                                  
        public string _ClosetBottomYellowkey;                                                                                                              
        public string _Displayshow;                                                                                                                        
        public string _ClosetBottom_R_Tenkey;                                                                                                              
        public string _CalendarSheet;                                                                                                                      
        public string _ClockUpState;                                                                                                                       
        public string _BG1DoorTenkey;                                                                                                                      
        public string _BG2DoorTenkey;                                                                                                                      
        public string _BG4DoorTenkey;                                                                                                                      
        public string _Tounderground;                                                                                                                      
        public string _SumahoDock;                                                                                                                         
        /// <summary>
        /// Names here are used as written, with no shared prefix, and stored under these exact
        /// spellings.
        /// </summary>
        public string _Rimokon_battery;                                                                                                                    
        public string _Spray_use;                                                                                                                          
        public string _Iceeat;                                                                                                                             
        public string _Sumahocharge;                                                                                                                       
        public string _BilliardsUp;                                                                                                                        
        /// <summary>
        /// Last field of the record; changing its type from string would likewise stop earlier
        /// stored text from loading into it.
        /// </summary>
        public string _FirstGame;
    }
    // Save/Load系 End
    //==============================================================
}
