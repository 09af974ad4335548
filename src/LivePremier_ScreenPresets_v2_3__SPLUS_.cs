/*
 * Drives the presets of an external video processor's screens and auxiliary outputs from a control
 * program, and mirrors the device's preset state back onto outputs. Analog command inputs, one per
 * screen (24) and per aux (20), for preview and for program, turn a relative preset number into a
 * slot number and send either a recall or a save request, depending on a saving-mode flag that one
 * digital press arms. FunctionMain registers path templates with AnalogwayInterface, so device
 * replies land in the callbacks. Those callbacks fill availability, label, size, modification and
 * current-preset feedback. They also keep a per-screen record of which preset bank, A or B, is on
 * preview and which on program. REFRESHINFOSFN queries all of this state in one burst, and
 * ISVALIDCALLBACK chains further queries for each slot that exists.
 */
using System;
using System.Linq;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;                          	// For Basic SIMPL# Classes
using libAnalogway;
using libAnalogway.parser;

namespace UserModule_LIVEPREMIER_SCREENPRESETS_V2_3
{
    /// <summary>
    /// One instance handles one module on the control system. The SCREENAUXPRESETOFFSET parameter
    /// shifts every preset number, so the 100 slot-indexed outputs cover device slots offset+1
    /// through MAXSCREENPRESET.
    /// </summary>
    public class UserModuleClass_LIVEPREMIER_SCREENPRESETS_V2_3 : SplusObject
    {
        /// <summary>
        /// The field is static, so all instances of this module share a single lock object.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// These are join numbers. An array signal takes consecutive joins from its base constant,
        /// as LogosSplusInitialize builds them with base + i.
        /// </summary>
        private const uint REFRESHINFOS__DigitalInput__ = 0;
        private const uint SAVEPRESET_CMD__DigitalInput__ = 1;
        /// <summary>
        /// The analog command inputs sit on joins 0–23 for screen preview, 24–47 for screen
        /// program, 48–67 for aux preview and 68–87 for aux program, which is 24 + 24 + 20 + 20.
        /// </summary>
        private const uint SCREENPREVPRESET_CMD__AnalogSerialInput__ = 0;
        private const uint SCREENPRGPRESET_CMD__AnalogSerialInput__ = 24;
        private const uint AUXPREVPRESET_CMD__AnalogSerialInput__ = 48;
        private const uint AUXPRGPRESET_CMD__AnalogSerialInput__ = 68;
        /// <summary>
        /// The digital outputs are BUSY on 0, RECALLING_FB on 1 and SAVINGMODE_FB on 2. The 100
        /// availability flags take 3–102, then come the modified flags: screen preview 103–126,
        /// screen program 127–150, aux preview 151–170 and aux program 171–190.
        /// </summary>
        private const uint BUSY__DigitalOutput__ = 0;
        private const uint RECALLING_FB__DigitalOutput__ = 1;
        private const uint SAVINGMODE_FB__DigitalOutput__ = 2;
        private const uint AVAILABLE_FB__DigitalOutput__ = 3;
        private const uint SCREENPREVIEWPRESETMODIFIED_FB__DigitalOutput__ = 103;
        private const uint SCREENPROGRAMPRESETMODIFIED_FB__DigitalOutput__ = 127;
        private const uint AUXPREVIEWPRESETMODIFIED_FB__DigitalOutput__ = 151;
        private const uint AUXPROGRAMPRESETMODIFIED_FB__DigitalOutput__ = 171;
        /// <summary>
        /// The analog outputs are the current-preset feedback on 0–87, in the same layout as the
        /// inputs, then preset screen width on 88–187 and height on 188–287. The string outputs use
        /// their own numbering: preset labels on 288–387 and layer labels on 388–437.
        /// </summary>
        private const uint SCREENPREVPRESET_FB__AnalogSerialOutput__ = 0;
        private const uint SCREENPRGPRESET_FB__AnalogSerialOutput__ = 24;
        private const uint AUXPREVPRESET_FB__AnalogSerialOutput__ = 48;
        private const uint AUXPROGRAMPRESET_FB__AnalogSerialOutput__ = 68;
        private const uint PRESETSCREENWIDTH_FB__AnalogSerialOutput__ = 88;
        private const uint PRESET_SCREENHEIGHT_FB__AnalogSerialOutput__ = 188;
        private const uint LABEL_FB__AnalogSerialOutput__ = 288;
        private const uint LAYERPRESETLABEL_TXT__AnalogSerialOutput__ = 388;
        private const uint SCREENAUXPRESETOFFSET__Parameter__ = 10;
        
        Crestron.Logos.SplusObjects.DigitalInput REFRESHINFOS;
        Crestron.Logos.SplusObjects.DigitalInput SAVEPRESET_CMD;
        Crestron.Logos.SplusObjects.DigitalOutput BUSY;
        Crestron.Logos.SplusObjects.DigitalOutput RECALLING_FB;
        Crestron.Logos.SplusObjects.DigitalOutput SAVINGMODE_FB;
        /// <summary>
        /// This holds one flag per preset slot, indexed from 1. Entry n stands for device slot
        /// offset+n, so with an offset of 10, entry 5 is slot 15. APPLYRECALLPRESET refuses a slot
        /// whose flag is low.
        /// </summary>
        InOutArray<DigitalOutput> AVAILABLE_FB;
        /// <summary>
        /// These hold one flag per screen (24) or aux (20), indexed by screen number. Each carries
        /// the device's isNotModified value for the preset currently on that side, so high means
        /// unmodified.
        /// </summary>
        InOutArray<DigitalOutput> SCREENPREVIEWPRESETMODIFIED_FB;
        InOutArray<DigitalOutput> SCREENPROGRAMPRESETMODIFIED_FB;
        InOutArray<DigitalOutput> AUXPREVIEWPRESETMODIFIED_FB;
        InOutArray<DigitalOutput> AUXPROGRAMPRESETMODIFIED_FB;
        /// <summary>
        /// The value on each input is a preset number counted from the offset. The input's own
        /// array position selects the screen or aux.
        /// </summary>
        InOutArray<AnalogInput> SCREENPREVPRESET_CMD;
        InOutArray<AnalogInput> SCREENPRGPRESET_CMD;
        InOutArray<AnalogInput> AUXPREVPRESET_CMD;
        InOutArray<AnalogInput> AUXPRGPRESET_CMD;
        /// <summary>
        /// Indexed by screen or aux number. Each holds the slot number reported by the device for
        /// that side.
        /// </summary>
        InOutArray<AnalogOutput> SCREENPREVPRESET_FB;
        InOutArray<AnalogOutput> SCREENPRGPRESET_FB;
        InOutArray<AnalogOutput> AUXPREVPRESET_FB;
        InOutArray<AnalogOutput> AUXPROGRAMPRESET_FB;
        /// <summary>
        /// Indexed like AVAILABLE_FB, so entry n stands for slot offset+n. They are filled only for
        /// slots that ISVALIDCALLBACK found valid.
        /// </summary>
        InOutArray<AnalogOutput> PRESETSCREENWIDTH_FB;
        InOutArray<AnalogOutput> PRESET_SCREENHEIGHT_FB;
        InOutArray<StringOutput> LABEL_FB;
        /// <summary>
        /// Indexed directly by layer bank item, from 1 to 50, with no offset applied.
        /// </summary>
        InOutArray<StringOutput> LAYERPRESETLABEL_TXT;
        Crestron.Logos.SplusObjects.UShortParameter SCREENAUXPRESETOFFSET;
        /// <summary>
        /// There is one entry per screen group, and each holds the bank letter, A or B, that is
        /// currently on preview and on program. TBARSTATECALLBACK fills entries 1–24 and rejects
        /// index 0. PRESETMODIFICATIONCALLBACK and LASTPRESETCALLEDCALLBACK read these entries to
        /// decide which output a reply belongs to.
        /// </summary>
        STTBAR[] SCREENTBARPOSITIONLIST;
        STTBAR[] AUXTBARPOSITIONLIST;
        /// <summary>
        /// This is the highest slot handled, set once in FunctionMain as min(offset + 100, 1000).
        /// For example, an offset of 10 gives 110, and an offset of 950 gives 1000 rather than
        /// 1050.
        /// </summary>
        ushort MAXSCREENPRESET = 0;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Writes "AnalogwayScreenPreset: MSG1 MSG2" to the trace output only.
        /// </summary>
        private void LOG ( SplusExecutionContext __context__, CrestronString MSG1 , CrestronString MSG2 ) 
            { 
            CrestronString MSG;
            MSG  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            __context__.SourceCodeLine = 140;
            MakeString ( MSG , "{0}: {1} {2}", "AnalogwayScreenPreset" , MSG1 , MSG2 ) ; 
            __context__.SourceCodeLine = 141;
            Trace ( "{0}\r\n" , MSG ) ; 
            
            } 
            
        /// <summary>
        /// Builds the same kind of line with a -WARN tag. It passes the line to
        /// AnalogwayInterface.displayMessage and also traces it.
        /// </summary>
        private void WARN ( SplusExecutionContext __context__, CrestronString MSG1 , CrestronString MSG2 ) 
            { 
            CrestronString MSG;
            MSG  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            __context__.SourceCodeLine = 146;
            MakeString ( MSG , "{0}-WARN: {1} {2}", "AnalogwayScreenPreset" , MSG1 , MSG2 ) ; 
            __context__.SourceCodeLine = 147;
            AnalogwayInterface.displayMessage ( MSG  .ToString() ) ; 
            __context__.SourceCodeLine = 148;
            Trace ( "{0}\r\n" , MSG ) ; 
            
            } 
            
        /// <summary>
        /// Works like WARN but uses an -ERROR tag. APPLYRECALLPRESET and APPLYSAVEPRESET call it
        /// when they reject a slot.
        /// </summary>
        private void ERR ( SplusExecutionContext __context__, CrestronString MSG1 , CrestronString MSG2 ) 
            { 
            CrestronString MSG;
            MSG  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            __context__.SourceCodeLine = 153;
            MakeString ( MSG , "{0}-ERROR: {1} {2}", "AnalogwayScreenPreset" , MSG1 , MSG2 ) ; 
            __context__.SourceCodeLine = 154;
            AnalogwayInterface.displayMessage ( MSG  .ToString() ) ; 
            __context__.SourceCodeLine = 155;
            Trace ( "{0}\r\n" , MSG ) ; 
            
            }

        /// <summary>
        /// Every outgoing request passes through here. The Delay(1) after each send spaces out the
        /// long request bursts of REFRESHINFOSFN and ISVALIDCALLBACK, rather than queueing them all
        /// at once.
        /// </summary>
        private void SENDTODEVICE ( SplusExecutionContext __context__, CrestronString TOSEND ) 
            {
            AnalogwayInterface.send( TOSEND.ToString() ) ; 
            __context__.SourceCodeLine = 162;
            Functions.Delay ( (int) ( 1 ) ) ; 
            
            }
            
        /// <summary>
        /// Handles the load-request template registered first in FunctionMain. Its captured fields
        /// arrive as dataElts[0] for the slot, dataElts[1] for the screen group (such as S3 or A2)
        /// and dataElts[2] for the location (PREVIEW or PROGRAM). It stores the slot in the
        /// matching current-preset feedback.
        /// </summary>
        public  void PRESETCALLEDCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            ushort PRESETIND = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 171;
            // The block is skipped unless at least two fields were captured.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RESP.count >= 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 173;
                // Atoi takes the number found in the group field, so S3 and A3 both give 3. The
                // letter is tested separately below.
                XID = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 1 ] ) ) ; 
                __context__.SourceCodeLine = 174;
                PRESETIND = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
                __context__.SourceCodeLine = 175;
                // Only slots from offset+1 to MAXSCREENPRESET are published. With an offset of 10,
                // slot 10 is dropped and slots 11 through 110 pass.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PRESETIND <= SCREENAUXPRESETOFFSET .Value ))  ) || Functions.TestForTrue  ( ( Functions.BoolToInt ( PRESETIND > MAXSCREENPRESET ))  )) ))  ) 
                    { 
                    __context__.SourceCodeLine = 176;
                    return ; 
                    } 
                
                __context__.SourceCodeLine = 177;
                // A location that contains PREVIEW goes to preview feedback, and anything else is
                // treated as program.
                if ( Functions.TestForTrue  ( ( Functions.Find( "PREVIEW" , (CrestronString) RESP.dataElts[ 2 ] ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 179;
                    // Find returns the position of S in the group field, or 0 if there is none, so
                    // screen groups (S…) and aux groups (A…) are split here.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "S" , (CrestronString) RESP.dataElts[ 1 ] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 180;
                        // The slot number is published as the device gave it, including the
                        // offset, not the relative number entered on the command input.
                        SCREENPREVPRESET_FB [ XID] .Value = (ushort) ( PRESETIND ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 182;
                        AUXPREVPRESET_FB [ XID] .Value = (ushort) ( PRESETIND ) ; 
                        } 
                    
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 186;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "S" , (CrestronString) RESP.dataElts[ 1 ] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 187;
                        SCREENPRGPRESET_FB [ XID] .Value = (ushort) ( PRESETIND ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 189;
                        AUXPROGRAMPRESET_FB [ XID] .Value = (ushort) ( PRESETIND ) ; 
                        } 
                    
                    } 
                
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Handles isNotModified replies. Here dataElts[0] is the screen group and dataElts[1] is
        /// the preset bank letter. The bank letter is matched against the T-bar record to learn
        /// whether the flag concerns the preview side or the program side.
        /// </summary>
        public  void PRESETMODIFICATIONCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            ushort ISNOTMODIFIED = 0;
            ushort ISSCREEN = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 199;
            // This is a nonzero position when the group is a screen (S…) and 0 for an aux. It
            // picks both the T-bar list and the output arrays below.
            ISSCREEN = (ushort) ( Functions.Find( "S" , (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            __context__.SourceCodeLine = 200;
            // The device value is turned into 1 or 0. Because the property is isNotModified, a
            // high output means the preset is unchanged.
            ISNOTMODIFIED = (ushort) ( AnalogwayInterface.isValueTrue( RESP.value.ToString() ) ) ; 
            
            
            __context__.SourceCodeLine = 202;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RESP.count >= 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 204;
                XID = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
                __context__.SourceCodeLine = 205;
                // This tests whether the bank letter in the reply is the one the T-bar record
                // currently holds as preview. For example, after AT_UP, screen 2's preview is A,
                // so a reply for S2 bank A sets SCREENPREVIEWPRESETMODIFIED_FB[2].
                if ( Functions.TestForTrue  ( ( Functions.Find( (Functions.TestForTrue( ISSCREEN ) ? SCREENTBARPOSITIONLIST : AUXTBARPOSITIONLIST) [ XID] .PREVIEW , (CrestronString) RESP.dataElts[ 1 ] ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 207;
                    if ( Functions.TestForTrue  ( ISSCREEN )  ) 
                        { 
                        __context__.SourceCodeLine = 208;
                        SCREENPREVIEWPRESETMODIFIED_FB [ XID] .Value = (ushort) ( ISNOTMODIFIED ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 210;
                        AUXPREVIEWPRESETMODIFIED_FB [ XID] .Value = (ushort) ( ISNOTMODIFIED ) ; 
                        } 
                    
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 212;
                    // Otherwise the letter is tested against the program bank. A letter matching
                    // neither leaves all outputs untouched.
                    if ( Functions.TestForTrue  ( ( Functions.Find( (Functions.TestForTrue( ISSCREEN ) ? SCREENTBARPOSITIONLIST : AUXTBARPOSITIONLIST) [ XID] .PROGRAM , (CrestronString) RESP.dataElts[ 1 ] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 214;
                        if ( Functions.TestForTrue  ( ISSCREEN )  ) 
                            { 
                            __context__.SourceCodeLine = 215;
                            SCREENPROGRAMPRESETMODIFIED_FB [ XID] .Value = (ushort) ( ISNOTMODIFIED ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 217;
                            AUXPROGRAMPRESETMODIFIED_FB [ XID] .Value = (ushort) ( ISNOTMODIFIED ) ; 
                            } 
                        
                        }
                    
                    } 
                
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Handles isValid replies, where dataElts[0] is the slot. It sets the slot's availability
        /// flag, and for a valid slot it sends three more queries whose answers reach
        /// LABELCALLBACK, WIDTHCALLBACK and HEIGHTCALLBACK.
        /// </summary>
        public  void ISVALIDCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            ushort PRESETIND = 0;
            
            CrestronString MESSAGE;
            MESSAGE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 226;
            PRESETIND = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            __context__.SourceCodeLine = 227;
            // Slots outside offset+1 to MAXSCREENPRESET are ignored, which also keeps XID below
            // within 1 to 100.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PRESETIND <= SCREENAUXPRESETOFFSET .Value ))  ) || Functions.TestForTrue  ( ( Functions.BoolToInt ( PRESETIND > MAXSCREENPRESET ))  )) ))  ) 
                { 
                __context__.SourceCodeLine = 228;
                return ; 
                } 
            
            
            __context__.SourceCodeLine = 229;
            // This converts the slot number to an output index. For example, slot 15 with an
            // offset of 10 gives AVAILABLE_FB[5].
            XID = (ushort) ( (PRESETIND - SCREENAUXPRESETOFFSET.Value) ) ; 
            __context__.SourceCodeLine = 230;
            AVAILABLE_FB [ XID] .Value = (ushort) ( AnalogwayInterface.isValueTrue( RESP.value.ToString() ) ) ; 
            __context__.SourceCodeLine = 231;
            // The flag just written decides whether to ask for details. An invalid slot keeps
            // whatever label and size outputs it had before.
            if ( Functions.TestForTrue  ( AVAILABLE_FB[ XID ] .Value)  ) 
                { 
                __context__.SourceCodeLine = 234;
                // The absolute slot number goes into the path, because the device addresses its
                // preset bank by slot.
                MakeString( MESSAGE, "DeviceObject/presetBank/$bank/@items/{0:d}/control/@props/label", (object)PRESETIND) ; 
                __context__.SourceCodeLine = 235;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( MESSAGE.ToString() ) ) ; 
                
                __context__.SourceCodeLine = 237;
                MakeString( MESSAGE, "DeviceObject/presetBank/$bank/@items/{0:d}/status/@props/screenWidth", (object)PRESETIND) ; 
                __context__.SourceCodeLine = 238;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( MESSAGE.ToString() ) ) ; 
                
                __context__.SourceCodeLine = 240;
                MakeString( MESSAGE, "DeviceObject/presetBank/$bank/@items/{0:d}/status/@props/screenHeight", (object)PRESETIND) ; 
                __context__.SourceCodeLine = 241;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( MESSAGE.ToString() ) ) ; 
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Stores a preset label for a slot. The same range test and offset subtraction as
        /// ISVALIDCALLBACK map slot 15, with an offset of 10, to LABEL_FB[5].
        /// </summary>
        public  void LABELCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 247;
            XID = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            __context__.SourceCodeLine = 248;
            // This keeps only slots inside offset+1 to MAXSCREENPRESET, the same window the other
            // slot callbacks use, written as the positive form of their test.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( XID > SCREENAUXPRESETOFFSET .Value ))  ) && Functions.TestForTrue  ( ( Functions.BoolToInt ( XID <= MAXSCREENPRESET ))  )) ))  ) 
                { 
                __context__.SourceCodeLine = 250;
                XID = (ushort) ( (XID - SCREENAUXPRESETOFFSET.Value) ) ; 
                // extractValueString pulls the text out of the raw reply value before it is
                // written to the string output.
                __context__.SourceCodeLine = 251;
                ((CrestronString) LABEL_FB [ XID]) .UpdateValue ( AnalogwayInterface.extractValueString( RESP.value.ToString() ) ) ; 
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Stores the screen width of a slot's preset. The slot maps to PRESETSCREENWIDTH_FB[slot −
        /// offset], and the reply value is converted with Atoi.
        /// </summary>
        public  void WIDTHCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 257;
            XID = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            __context__.SourceCodeLine = 258;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( XID > SCREENAUXPRESETOFFSET .Value ))  ) && Functions.TestForTrue  ( ( Functions.BoolToInt ( XID <= MAXSCREENPRESET ))  )) ))  ) 
                { 
                __context__.SourceCodeLine = 260;
                XID = (ushort) ( (XID - SCREENAUXPRESETOFFSET.Value) ) ; 
                __context__.SourceCodeLine = 261;
                PRESETSCREENWIDTH_FB [ XID] .Value = (ushort) ( Functions.Atoi( (CrestronString) RESP.value ) ) ; 
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Stores the screen height the same way as WIDTHCALLBACK, into PRESET_SCREENHEIGHT_FB.
        /// </summary>
        public  void HEIGHTCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 267;
            XID = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            __context__.SourceCodeLine = 268;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( XID > SCREENAUXPRESETOFFSET .Value ))  ) && Functions.TestForTrue  ( ( Functions.BoolToInt ( XID <= MAXSCREENPRESET ))  )) ))  ) 
                { 
                __context__.SourceCodeLine = 270;
                XID = (ushort) ( (XID - SCREENAUXPRESETOFFSET.Value) ) ; 
                __context__.SourceCodeLine = 271;
                PRESET_SCREENHEIGHT_FB [ XID] .Value = (ushort) ( Functions.Atoi( (CrestronString) RESP.value ) ) ; 
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Mirrors the device's isLoading value onto RECALLING_FB for any slot, screen and
        /// location. The last reply received wins.
        /// </summary>
        public  void RECALLINGCALLBACK( ResponseStruct RESP ) 
            {
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 276;
            RECALLING_FB.Value = (ushort) ( AnalogwayInterface.isValueTrue( RESP.value.ToString() ) ) ; 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Handles transition-state replies for a screen group. It records which bank letter now
        /// sits on preview and which on program, and the modification and current-preset callbacks
        /// rely on that record.
        /// </summary>
        public  void TBARSTATECALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            ushort ISSCREEN = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 282;
            // Atoi and Find are applied to the same field, so S4 gives screen 4 with ISSCREEN
            // nonzero, and A4 gives aux 4 with ISSCREEN 0.
            XID = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            __context__.SourceCodeLine = 283;
            ISSCREEN = (ushort) ( Functions.Find( "S" , (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            
            __context__.SourceCodeLine = 284;
            // A field with no number gives 0. That index is refused with a warning rather than
            // writing entry 0.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( XID == 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 286;
                WARN (  __context__ , "Tbar state index is 0", "") ; 
                __context__.SourceCodeLine = 287;
                return ; 
                } 
            
            
            __context__.SourceCodeLine = 289;
            if ( Functions.TestForTrue  ( ISSCREEN )  ) 
                { 
                __context__.SourceCodeLine = 291;
                // AT_DOWN puts bank B on preview and bank A on program.
                if ( Functions.TestForTrue  ( ( Functions.Find( "AT_DOWN" , (CrestronString) RESP.value ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 293;
                    SCREENTBARPOSITIONLIST [ XID] .PREVIEW  .UpdateValue ( "B"  ) ; 
                    __context__.SourceCodeLine = 294;
                    SCREENTBARPOSITIONLIST [ XID] .PROGRAM  .UpdateValue ( "A"  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 296;
                    // AT_UP is the reverse, with A on preview and B on program. A value containing
                    // neither word leaves the record as it was.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "AT_UP" , (CrestronString) RESP.value ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 298;
                        SCREENTBARPOSITIONLIST [ XID] .PREVIEW  .UpdateValue ( "A"  ) ; 
                        __context__.SourceCodeLine = 299;
                        SCREENTBARPOSITIONLIST [ XID] .PROGRAM  .UpdateValue ( "B"  ) ; 
                        }
                    
                    } 
                
                } 
            
            else 
                { 
                // Aux groups use the same mapping in their own list.
                __context__.SourceCodeLine = 304;
                if ( Functions.TestForTrue  ( ( Functions.Find( "AT_DOWN" , (CrestronString) RESP.value ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 306;
                    AUXTBARPOSITIONLIST [ XID] .PREVIEW  .UpdateValue ( "B"  ) ; 
                    __context__.SourceCodeLine = 307;
                    AUXTBARPOSITIONLIST [ XID] .PROGRAM  .UpdateValue ( "A"  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 309;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "AT_UP" , (CrestronString) RESP.value ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 311;
                        AUXTBARPOSITIONLIST [ XID] .PREVIEW  .UpdateValue ( "A"  ) ; 
                        __context__.SourceCodeLine = 312;
                        AUXTBARPOSITIONLIST [ XID] .PROGRAM  .UpdateValue ( "B"  ) ; 
                        }
                    
                    }
                
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Handles preset-id replies, where dataElts[0] is the group and dataElts[1] is the bank
        /// letter. It routes the id to preview or program feedback according to the T-bar record,
        /// so the outputs follow whichever bank is currently live on each side.
        /// </summary>
        public  void LASTPRESETCALLEDCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            ushort ISSCREEN = 0;
            ushort ISPREVIEW = 0;
            ushort PRESETVAL = 0;
            
            CrestronString MESSAGE;
            MESSAGE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 323;
            // The group field is copied into a 32-character string, and that copy is used for both
            // the number and the screen/aux test.
            MESSAGE  .UpdateValue ( RESP.dataElts[ 0 ].ToString()   ) ; 
            __context__.SourceCodeLine = 324;
            XID = (ushort) ( Functions.Atoi( MESSAGE ) ) ; 
            __context__.SourceCodeLine = 325;
            ISSCREEN = (ushort) ( Functions.Find( "S" ,  MESSAGE )) ; 
            __context__.SourceCodeLine = 326;
            // The value is read as a signed number and then cast to ushort for the analog output.
            PRESETVAL = (ushort) ( AnalogwayInterface.getSignedValueFromString( RESP.value.ToString() ) ) ; 
            
            __context__.SourceCodeLine = 327;
            if ( Functions.TestForTrue  ( ISSCREEN )  ) 
                { 
                __context__.SourceCodeLine = 329;
                // A nonzero result means the reply's bank letter is the current preview bank. Any
                // other letter, including one that matches neither, goes to program feedback.
                ISPREVIEW = (ushort) ( Functions.Find( SCREENTBARPOSITIONLIST [ XID] .PREVIEW , (CrestronString) RESP.dataElts[ 1 ] ) ) ; 
                __context__.SourceCodeLine = 330;
                if ( Functions.TestForTrue  ( ISPREVIEW )  ) 
                    { 
                    __context__.SourceCodeLine = 331;
                    SCREENPREVPRESET_FB [ XID] .Value = (ushort) ( PRESETVAL ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 333;
                    SCREENPRGPRESET_FB [ XID] .Value = (ushort) ( PRESETVAL ) ; 
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 337;
                ISPREVIEW = (ushort) ( Functions.Find( AUXTBARPOSITIONLIST [ XID] .PREVIEW , (CrestronString) RESP.dataElts[ 1 ] ) ) ; 
                __context__.SourceCodeLine = 338;
                if ( Functions.TestForTrue  ( ISPREVIEW )  ) 
                    { 
                    __context__.SourceCodeLine = 339;
                    AUXPREVPRESET_FB [ XID] .Value = (ushort) ( PRESETVAL ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 341;
                    AUXPROGRAMPRESET_FB [ XID] .Value = (ushort) ( PRESETVAL ) ; 
                    }
                
                } 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Stores a layer bank label. The item number indexes LAYERPRESETLABEL_TXT directly, with
        /// no offset.
        /// </summary>
        public  void LAYERPRESETLABELCALLBACK( ResponseStruct RESP ) 
            { 
            ushort XID = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 347;
            XID = (ushort) ( Functions.Atoi( (CrestronString) RESP.dataElts[ 0 ] ) ) ; 
            // As with preset labels, only the text extracted from the reply value is written.
            __context__.SourceCodeLine = 348;
            ((CrestronString) LAYERPRESETLABEL_TXT [ XID]) .UpdateValue ( AnalogwayInterface.extractValueString( RESP.value.ToString() ) ) ; 
            
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Sends a recall request that loads slot PRESETINDEX onto one screen or aux, on its
        /// PREVIEW or PROGRAM side. It refuses any slot outside the handled window or not flagged
        /// available.
        /// </summary>
        private void APPLYRECALLPRESET (  SplusExecutionContext __context__, ushort ISSCREEN , ushort SCREENINDEX , ushort PRESETINDEX , CrestronString LOCATION ) 
            { 
            CrestronString REQUEST;
            CrestronString SCREENGROUP;
            REQUEST  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            SCREENGROUP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 357;
            // The range tests come before the availability test. Because C#'s || stops at the
            // first true term, AVAILABLE_FB is only indexed with PRESETINDEX − offset in 1 to 100.
            // For example, with an offset of 10 and MAXSCREENPRESET 110, slot 15 checks
            // AVAILABLE_FB[5], while slot 10 is refused before any indexing.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PRESETINDEX > MAXSCREENPRESET ))  ) || Functions.TestForTrue  ( ( Functions.BoolToInt ( PRESETINDEX <= SCREENAUXPRESETOFFSET.Value ))  ) || Functions.TestForTrue  ( ( Functions.Not( AVAILABLE_FB[ PRESETINDEX - SCREENAUXPRESETOFFSET.Value ] .Value ))  )) ))  ) 
                { 
                __context__.SourceCodeLine = 359;
                ERR (  __context__ , "Preset is not available", "") ; 
                __context__.SourceCodeLine = 360;
                return ; 
                } 
            
            
            __context__.SourceCodeLine = 362;
            if ( Functions.TestForTrue  ( ISSCREEN )  ) 
                { 
                __context__.SourceCodeLine = 363;
                // The group name is the letter plus the number, for example S3 for screen 3 and A3
                // for aux 3.
                SCREENGROUP  .UpdateValue ( "S" + Functions.ItoA (  (int) ( SCREENINDEX ) )  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 365;
                SCREENGROUP  .UpdateValue ( "A" + Functions.ItoA (  (int) ( SCREENINDEX ) )  ) ; 
                } 
            
            __context__.SourceCodeLine = 366;
            // This is a replace operation setting xRequest to true. For slot 15, screen 3 and
            // PREVIEW, the path is
            // DeviceObject/presetBank/control/load/$slot/@items/15/$screen/@items/S3/$preset/@items/PREVIEW/@props/xRequest.
            REQUEST  .UpdateValue ( "{\"op\":\"replace\",\"path\":\"DeviceObject/presetBank/control/load/$slot/@items/" + Functions.ItoA (  (int) ( PRESETINDEX ) ) + "/$screen/@items/" + SCREENGROUP + "/$preset/@items/" + LOCATION + "/@props/xRequest\",\"value\":true}"  ) ; 
            __context__.SourceCodeLine = 367;
            SENDTODEVICE (  __context__ , REQUEST ) ; 
            
            }
            
        /// <summary>
        /// Sends a save request that stores the current PREVIEW or PROGRAM content of one screen or
        /// aux into slot PRESETINDEX. In the path, the screen and location come before the slot,
        /// unlike in the load path.
        /// </summary>
        private void APPLYSAVEPRESET (  SplusExecutionContext __context__, ushort ISSCREEN , ushort SCREENINDEX , ushort PRESETINDEX , CrestronString LOCATION ) 
            { 
            CrestronString REQUEST;
            CrestronString SCREENGROUP;
            REQUEST  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            SCREENGROUP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 373;
            // Saving checks only the upper bound. A slot not yet flagged available can therefore
            // be saved to, which is how an empty slot gets filled.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PRESETINDEX > MAXSCREENPRESET ))  ) ) 
                { 
                __context__.SourceCodeLine = 375;
                ERR (  __context__ , "Preset is not available", "") ; 
                __context__.SourceCodeLine = 376;
                return ; 
                } 
            
            
            __context__.SourceCodeLine = 378;
            if ( Functions.TestForTrue  ( ISSCREEN )  ) 
                { 
                __context__.SourceCodeLine = 379;
                SCREENGROUP  .UpdateValue ( "S" + Functions.ItoA (  (int) ( SCREENINDEX ) )  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 381;
                SCREENGROUP  .UpdateValue ( "A" + Functions.ItoA (  (int) ( SCREENINDEX ) )  ) ; 
                } 
            
            __context__.SourceCodeLine = 382;
            REQUEST  .UpdateValue ( "{\"op\":\"replace\",\"path\":\"DeviceObject/presetBank/control/save/$screen/@items/" + SCREENGROUP + "/$preset/@items/" + LOCATION + "/$slot/@items/" + Functions.ItoA (  (int) ( PRESETINDEX ) ) + "/@props/xRequest\", \"value\":true}"  ) ; 
            __context__.SourceCodeLine = 383;
            SENDTODEVICE (  __context__ , REQUEST ) ; 
            
            }
            
        /// <summary>
        /// Sends the full set of state queries in four passes. The first asks isValid for slots
        /// offset+1 to MAXSCREENPRESET. The second covers 24 screens and the third 20 aux groups,
        /// each asking for transition state, the A and B preset ids and the A and B isNotModified
        /// flags. The fourth asks for the labels of layer bank items 1–50. With an offset of 10,
        /// that is 100 + 120 + 100 + 50 = 370 requests, each followed by the pause in SENDTODEVICE.
        /// </summary>
        private void REFRESHINFOSFN (  SplusExecutionContext __context__ ) 
            { 
            ushort ITER = 0;
            ushort FIRST = 0;
            CrestronString REQUEST;
            REQUEST  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            
            __context__.SourceCodeLine = 391;
            // FIRST is offset + 1. If the offset is 1000 or more, MAXSCREENPRESET is capped at
            // 1000, so FIRST exceeds it and the validity pass sends nothing.
            FIRST = (ushort) ( (SCREENAUXPRESETOFFSET.Value + 1) ) ; 
            
            __context__.SourceCodeLine = 392;
            ushort __FN_FORSTART_VAL__1 = (ushort) FIRST;
            ushort __FN_FOREND_VAL__1 = (ushort)MAXSCREENPRESET; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            // The loop condition covers both step directions. With a step of +1, it runs ITER from
            // FIRST up to MAXSCREENPRESET inclusive.
            for ( ITER  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (ITER  >= __FN_FORSTART_VAL__1) && (ITER  <= __FN_FOREND_VAL__1) ) : ( (ITER  <= __FN_FORSTART_VAL__1) && (ITER  >= __FN_FOREND_VAL__1) ) ; ITER  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 394;
                MakeString( REQUEST, "DeviceObject/presetBank/$bank/@items/{0:d}/status/@props/isValid", (object)ITER) ; 
                __context__.SourceCodeLine = 395;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 392;
                } 
            
            __context__.SourceCodeLine = 397;
            ushort __FN_FORSTART_VAL__2 = (ushort) 1;
            ushort __FN_FOREND_VAL__2 = (ushort)24; 
            int __FN_FORSTEP_VAL__2 = (int)1; 
            // The transition state for each screen is requested first in its group. The stored A/B
            // letters then match the device before the id and isNotModified replies for that
            // screen are interpreted, provided the replies arrive in request order.
            for ( ITER  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (ITER  >= __FN_FORSTART_VAL__2) && (ITER  <= __FN_FOREND_VAL__2) ) : ( (ITER  <= __FN_FORSTART_VAL__2) && (ITER  >= __FN_FOREND_VAL__2) ) ; ITER  += (ushort)__FN_FORSTEP_VAL__2) 
                { 
                __context__.SourceCodeLine = 399;
                REQUEST  .UpdateValue ( "DeviceObject/$screenGroup/@items/S" + Functions.ItoA (  (int) ( ITER ) ) + "/status/@props/transition"  ) ; 
                __context__.SourceCodeLine = 400;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 401;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/S" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/A/presetId/status/@props/id"  ) ; 
                __context__.SourceCodeLine = 402;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 403;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/S" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/B/presetId/status/@props/id"  ) ; 
                __context__.SourceCodeLine = 404;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 405;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/S" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/A/presetId/status/@props/isNotModified"  ) ; 
                __context__.SourceCodeLine = 406;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 407;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/S" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/B/presetId/status/@props/isNotModified"  ) ; 
                __context__.SourceCodeLine = 408;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 397;
                } 
            
            __context__.SourceCodeLine = 410;
            ushort __FN_FORSTART_VAL__3 = (ushort) 1;
            ushort __FN_FOREND_VAL__3 = (ushort)20; 
            int __FN_FORSTEP_VAL__3 = (int)1; 
            // This pass does the same for aux groups A1 to A20, matching the 20-entry aux arrays.
            for ( ITER  = __FN_FORSTART_VAL__3; (__FN_FORSTEP_VAL__3 > 0)  ? ( (ITER  >= __FN_FORSTART_VAL__3) && (ITER  <= __FN_FOREND_VAL__3) ) : ( (ITER  <= __FN_FORSTART_VAL__3) && (ITER  >= __FN_FOREND_VAL__3) ) ; ITER  += (ushort)__FN_FORSTEP_VAL__3) 
                { 
                __context__.SourceCodeLine = 412;
                REQUEST  .UpdateValue ( "DeviceObject/$screenGroup/@items/A" + Functions.ItoA (  (int) ( ITER ) ) + "/status/@props/transition"  ) ; 
                __context__.SourceCodeLine = 413;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 414;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/A" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/A/presetId/status/@props/id"  ) ; 
                __context__.SourceCodeLine = 415;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 416;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/A" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/B/presetId/status/@props/id"  ) ; 
                __context__.SourceCodeLine = 417;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 418;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/A" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/A/presetId/status/@props/isNotModified"  ) ; 
                __context__.SourceCodeLine = 419;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 420;
                REQUEST  .UpdateValue ( "DeviceObject/$screen/@items/A" + Functions.ItoA (  (int) ( ITER ) ) + "/$preset/@items/B/presetId/status/@props/isNotModified"  ) ; 
                __context__.SourceCodeLine = 421;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 410;
                } 
            
            __context__.SourceCodeLine = 423;
            ushort __FN_FORSTART_VAL__4 = (ushort) 1;
            ushort __FN_FOREND_VAL__4 = (ushort)50; 
            int __FN_FORSTEP_VAL__4 = (int)1; 
            // The layer bank labels feed LAYERPRESETLABELCALLBACK, whose output array has 50
            // entries.
            for ( ITER  = __FN_FORSTART_VAL__4; (__FN_FORSTEP_VAL__4 > 0)  ? ( (ITER  >= __FN_FORSTART_VAL__4) && (ITER  <= __FN_FOREND_VAL__4) ) : ( (ITER  <= __FN_FORSTART_VAL__4) && (ITER  >= __FN_FOREND_VAL__4) ) ; ITER  += (ushort)__FN_FORSTEP_VAL__4) 
                { 
                __context__.SourceCodeLine = 425;
                REQUEST  .UpdateValue ( "DeviceObject/layerBank/$bank/@items/" + Functions.ItoA (  (int) ( ITER ) ) + "/control/@props/label"  ) ; 
                __context__.SourceCodeLine = 426;
                SENDTODEVICE (  __context__ , AnalogwayInterface.buildGetFunction( REQUEST.ToString() ) ) ; 
                __context__.SourceCodeLine = 423;
                } 
            
            
            }
            
        /// <summary>
        /// Entry point given to the library as retrieveInfoFn, so AnalogwayInterface can start a
        /// full refresh itself. It runs the same routine as the REFRESHINFOS input.
        /// </summary>
        public  void REFRESHINFOSCALLBACK( ) 
            {
            try
            {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 429;
            REFRESHINFOSFN (  __context__  ) ; 
            
            }
            finally { ObjectFinallyHandler(); }
            }
                    
        /// <summary>
        /// A rising edge on REFRESHINFOS runs the full query burst on the module's own event
        /// thread.
        /// </summary>
        object REFRESHINFOS_OnPush_0 ( Object __EventInfo__ )
    
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 435;
            REFRESHINFOSFN (  __context__  ) ; 
            
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// Each press flips saving mode, so a second press before any preset command cancels it. The
    /// next preset command clears the mode again, so one press arms one save.
    /// </summary>
    object SAVEPRESET_CMD_OnPush_1 ( Object __EventInfo__ )
    
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 439;
            SAVINGMODE_FB.Value = (ushort) ( Functions.Not( SAVINGMODE_FB.Value ) ) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// Runs when any screen preview command input changes. It saves or recalls depending on saving
    /// mode, and saving mode is cleared before the save is sent.
    /// </summary>
    object SCREENPREVPRESET_CMD_OnChange_2 ( Object __EventInfo__ )
    
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort SCREENINDEX = 0;
            ushort PRESETINDEX = 0;
            
            
            __context__.SourceCodeLine = 445;
            // This gives the 1-based position of the input that changed, which is the screen
            // number. For example, the third input gives screen 3.
            SCREENINDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
            __context__.SourceCodeLine = 446;
            // The entered value is relative, and the offset turns it into a device slot. For
            // example, a value of 5 with an offset of 10 gives slot 15.
            PRESETINDEX = (ushort) ( (SCREENPREVPRESET_CMD[ SCREENINDEX ] .UshortValue + SCREENAUXPRESETOFFSET.Value) ) ; 
            
            __context__.SourceCodeLine = 447;
            if ( Functions.TestForTrue  ( SAVINGMODE_FB.Value)  ) 
                { 
                __context__.SourceCodeLine = 449;
                SAVINGMODE_FB.Value = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 450;
                APPLYSAVEPRESET (  __context__ , (ushort)( 1 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PREVIEW" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 453;
                APPLYRECALLPRESET (  __context__ , (ushort)( 1 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PREVIEW" ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// This handler works like the preview handler but uses the program side of the screen, taking
    /// its value from SCREENPRGPRESET_CMD.
    /// </summary>
    object SCREENPRGPRESET_CMD_OnChange_3 ( Object __EventInfo__ )
    
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort SCREENINDEX = 0;
            ushort PRESETINDEX = 0;
            
            
            __context__.SourceCodeLine = 459;
            SCREENINDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
            __context__.SourceCodeLine = 460;
            PRESETINDEX = (ushort) ( (SCREENPRGPRESET_CMD[ SCREENINDEX ] .UshortValue + SCREENAUXPRESETOFFSET.Value) ) ; 
            
            __context__.SourceCodeLine = 461;
            if ( Functions.TestForTrue  ( SAVINGMODE_FB.Value)  ) 
                { 
                __context__.SourceCodeLine = 463;
                SAVINGMODE_FB.Value = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 464;
                APPLYSAVEPRESET (  __context__ , (ushort)( 1 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PROGRAM" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 467;
                APPLYRECALLPRESET (  __context__ , (ushort)( 1 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PROGRAM" ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// This handler works like the screen preview handler but passes ISSCREEN 0, so the group name
    /// begins with A. Its index covers the 20 aux inputs.
    /// </summary>
    object AUXPREVPRESET_CMD_OnChange_4 ( Object __EventInfo__ )
    
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort SCREENINDEX = 0;
            ushort PRESETINDEX = 0;
            
            
            __context__.SourceCodeLine = 473;
            SCREENINDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
            __context__.SourceCodeLine = 474;
            PRESETINDEX = (ushort) ( (AUXPREVPRESET_CMD[ SCREENINDEX ] .UshortValue + SCREENAUXPRESETOFFSET.Value) ) ; 
            
            __context__.SourceCodeLine = 475;
            if ( Functions.TestForTrue  ( SAVINGMODE_FB.Value)  ) 
                { 
                __context__.SourceCodeLine = 477;
                SAVINGMODE_FB.Value = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 478;
                APPLYSAVEPRESET (  __context__ , (ushort)( 0 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PREVIEW" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 481;
                APPLYRECALLPRESET (  __context__ , (ushort)( 0 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PREVIEW" ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// This is the aux program counterpart, reading AUXPRGPRESET_CMD and using the PROGRAM
    /// location.
    /// </summary>
    object AUXPRGPRESET_CMD_OnChange_5 ( Object __EventInfo__ )
    
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort SCREENINDEX = 0;
            ushort PRESETINDEX = 0;
            
            
            __context__.SourceCodeLine = 487;
            SCREENINDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
            __context__.SourceCodeLine = 488;
            PRESETINDEX = (ushort) ( (AUXPRGPRESET_CMD[ SCREENINDEX ] .UshortValue + SCREENAUXPRESETOFFSET.Value) ) ; 
            
            __context__.SourceCodeLine = 489;
            if ( Functions.TestForTrue  ( SAVINGMODE_FB.Value)  ) 
                { 
                __context__.SourceCodeLine = 491;
                SAVINGMODE_FB.Value = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 492;
                APPLYSAVEPRESET (  __context__ , (ushort)( 0 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PROGRAM" ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 495;
                APPLYRECALLPRESET (  __context__ , (ushort)( 0 ), (ushort)( SCREENINDEX ), (ushort)( PRESETINDEX ), "PROGRAM" ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        

    /// <summary>
    /// Sets the slot limit, then builds one CallbackRegister that binds each device path template
    /// to the callback handling its replies. It registers that CallbackRegister with
    /// AnalogwayInterface. In each template, every _?_VAL_!_ marks a field that the callbacks later
    /// read from dataElts, in order.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            CrestronString TEMPLATE;
            TEMPLATE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            CallbackRegister REGISTER;
            REGISTER  = new CallbackRegister();
            
            
            __context__.SourceCodeLine = 506;
            // The same name appears at the start of every LOG, WARN and ERR line.
            REGISTER . name  = "AnalogwayScreenPreset" ; 
            __context__.SourceCodeLine = 507;
            // MAXSCREENPRESET is computed after initialization completes, so it is based on the
            // parameter value set for this instance.
            WaitForInitializationComplete ( ) ; 
            
            __context__.SourceCodeLine = 509;
            // Caps the window at 100 slots to match the 100-entry output arrays, and caps the top
            // slot at 1000.
            MAXSCREENPRESET = (ushort) ( Functions.Min( (SCREENAUXPRESETOFFSET.Value + 100), 1000 ) ) ; 
            
            
            __context__.SourceCodeLine = 513;
            // This template has three fields, slot, group and location, which PRESETCALLEDCALLBACK
            // reads as dataElts[0], [1] and [2].
            TEMPLATE  .UpdateValue ( "\"DeviceObject/presetBank/control/load/$slot/@items/_?_VAL_!_/$screen/@items/_?_VAL_!_/$preset/@items/_?_VAL_!_/@props/xRequest\""  ) ; 
            __context__.SourceCodeLine = 514;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 515;
            // Each callback is assigned right after the template it handles, in the same pattern
            // for every registration below.
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( PRESETCALLEDCALLBACK ) ; 
            
            __context__.SourceCodeLine = 517;
            // Its two fields, group and bank letter, arrive as dataElts[0] and [1] in
            // PRESETMODIFICATIONCALLBACK.
            TEMPLATE  .UpdateValue ( "\"DeviceObject/$screen/@items/_?_VAL_!_/$preset/@items/_?_VAL_!_/presetId/status/@props/isNotModified\""  ) ; 
            __context__.SourceCodeLine = 518;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 519;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( PRESETMODIFICATIONCALLBACK ) ; 
            
            __context__.SourceCodeLine = 521;
            // The single field is the slot number that ISVALIDCALLBACK range-checks.
            TEMPLATE  .UpdateValue ( "\"DeviceObject/presetBank/$bank/@items/_?_VAL_!_/status/@props/isValid\""  ) ; 
            __context__.SourceCodeLine = 522;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 523;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( ISVALIDCALLBACK ) ; 
            
            __context__.SourceCodeLine = 525;
            // The label, width and height templates each capture only the slot number.
            TEMPLATE  .UpdateValue ( "\"DeviceObject/presetBank/$bank/@items/_?_VAL_!_/control/@props/label\""  ) ; 
            __context__.SourceCodeLine = 526;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 527;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( LABELCALLBACK ) ; 
            
            __context__.SourceCodeLine = 529;
            TEMPLATE  .UpdateValue ( "\"DeviceObject/presetBank/$bank/@items/_?_VAL_!_/status/@props/screenWidth\""  ) ; 
            __context__.SourceCodeLine = 530;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 531;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( WIDTHCALLBACK ) ; 
            
            __context__.SourceCodeLine = 533;
            TEMPLATE  .UpdateValue ( "\"DeviceObject/presetBank/$bank/@items/_?_VAL_!_/status/@props/screenHeight\""  ) ; 
            __context__.SourceCodeLine = 534;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 535;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( HEIGHTCALLBACK ) ; 
            
            __context__.SourceCodeLine = 537;
            // This is the same load path as the first template but for isLoading, which feeds
            // RECALLING_FB.
            TEMPLATE  .UpdateValue ( "\"DeviceObject/presetBank/control/load/$slot/@items/_?_VAL_!_/$screen/@items/_?_VAL_!_/$preset/@items/_?_VAL_!_/@props/isLoading\""  ) ; 
            __context__.SourceCodeLine = 538;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 539;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( RECALLINGCALLBACK ) ; 
            
            __context__.SourceCodeLine = 541;
            // Transition replies carry the group name, and their value contains AT_DOWN or AT_UP.
            TEMPLATE  .UpdateValue ( "\"DeviceObject/$screenGroup/@items/_?_VAL_!_/status/@props/transition\""  ) ; 
            __context__.SourceCodeLine = 542;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 543;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( TBARSTATECALLBACK ) ; 
            
            __context__.SourceCodeLine = 545;
            // The layer bank label template captures the item number used directly as the output
            // index.
            TEMPLATE  .UpdateValue ( "\"DeviceObject/layerBank/$bank/@items/_?_VAL_!_/control/@props/label\""  ) ; 
            __context__.SourceCodeLine = 546;
            REGISTER . addParserTemplate ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 547;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( LAYERPRESETLABELCALLBACK ) ; 
            
            
            __context__.SourceCodeLine = 551;
            TEMPLATE  .UpdateValue ( "\"DeviceObject/$screen/@items/_?_VAL_!_/$preset/@items/_?_VAL_!_/presetId/status/@props/id\""  ) ; 
            __context__.SourceCodeLine = 552;
            // Unlike the other templates, this one is added with addParserTemplateNoRegister.
            REGISTER . addParserTemplateNoRegister ( TEMPLATE .ToString() ) ; 
            __context__.SourceCodeLine = 553;
            REGISTER . parserFn  = new libAnalogway.parser.CallbackRegister.CallbackFunction( LASTPRESETCALLEDCALLBACK ) ; 
            
            
            __context__.SourceCodeLine = 556;
            // Gives the library a way to request a full refresh through REFRESHINFOSCALLBACK.
            REGISTER . retrieveInfoFn  = new libAnalogway.parser.CallbackRegister.RetrieveInfosFunction( REFRESHINFOSCALLBACK ) ; 
            __context__.SourceCodeLine = 557;
            // The register is handed over only after every template and callback has been set.
            AnalogwayInterface.addFunctionRegister( REGISTER ) ; 
            
            
            }
            
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            }
        
    /// <summary>
    /// Creates every signal with its join number, attaches the input handlers and sets up NVRAM.
    /// The InOutArray signals are indexed from 1, so loop index i fills entry i+1 and join base +
    /// i.
    /// </summary>
    public override void LogosSplusInitialize()
        {
        _SplusNVRAM = new SplusNVRAM( this );
        
        // The screen and aux T-bar lists each have 25 entries so that indices 1–24 are usable. The
        // aux list uses at most 1–20.
        SCREENTBARPOSITIONLIST  = new STTBAR[ 25 ];
        for( uint i = 0; i < 25; i++ )
            {
            SCREENTBARPOSITIONLIST [i] = new STTBAR( this, true );
            SCREENTBARPOSITIONLIST [i].PopulateCustomAttributeList( false );
            }
            
        AUXTBARPOSITIONLIST  = new STTBAR[ 25 ];
        for( uint i = 0; i < 25; i++ )
            {
            AUXTBARPOSITIONLIST [i] = new STTBAR( this, true );
            AUXTBARPOSITIONLIST [i].PopulateCustomAttributeList( false );
            }
            
        
        REFRESHINFOS = new Crestron.Logos.SplusObjects.DigitalInput( REFRESHINFOS__DigitalInput__, this );
        m_DigitalInputList.Add( REFRESHINFOS__DigitalInput__, REFRESHINFOS );
        
        SAVEPRESET_CMD = new Crestron.Logos.SplusObjects.DigitalInput( SAVEPRESET_CMD__DigitalInput__, this );
        m_DigitalInputList.Add( SAVEPRESET_CMD__DigitalInput__, SAVEPRESET_CMD );
        
        BUSY = new Crestron.Logos.SplusObjects.DigitalOutput( BUSY__DigitalOutput__, this );
        m_DigitalOutputList.Add( BUSY__DigitalOutput__, BUSY );
        
        RECALLING_FB = new Crestron.Logos.SplusObjects.DigitalOutput( RECALLING_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( RECALLING_FB__DigitalOutput__, RECALLING_FB );
        
        SAVINGMODE_FB = new Crestron.Logos.SplusObjects.DigitalOutput( SAVINGMODE_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( SAVINGMODE_FB__DigitalOutput__, SAVINGMODE_FB );
        
        // Holds 100 availability flags on digital joins 3–102, one per slot in the offset window.
        AVAILABLE_FB = new InOutArray<DigitalOutput>( 100, this );
        for( uint i = 0; i < 100; i++ )
            {
            AVAILABLE_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( AVAILABLE_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( AVAILABLE_FB__DigitalOutput__ + i, AVAILABLE_FB[i+1] );
            }
        
        SCREENPREVIEWPRESETMODIFIED_FB = new InOutArray<DigitalOutput>( 24, this );
        for( uint i = 0; i < 24; i++ )
            {
            SCREENPREVIEWPRESETMODIFIED_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( SCREENPREVIEWPRESETMODIFIED_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( SCREENPREVIEWPRESETMODIFIED_FB__DigitalOutput__ + i, SCREENPREVIEWPRESETMODIFIED_FB[i+1] );
            }
        
        SCREENPROGRAMPRESETMODIFIED_FB = new InOutArray<DigitalOutput>( 24, this );
        for( uint i = 0; i < 24; i++ )
            {
            SCREENPROGRAMPRESETMODIFIED_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( SCREENPROGRAMPRESETMODIFIED_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( SCREENPROGRAMPRESETMODIFIED_FB__DigitalOutput__ + i, SCREENPROGRAMPRESETMODIFIED_FB[i+1] );
            }
        
        AUXPREVIEWPRESETMODIFIED_FB = new InOutArray<DigitalOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
            {
            AUXPREVIEWPRESETMODIFIED_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( AUXPREVIEWPRESETMODIFIED_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( AUXPREVIEWPRESETMODIFIED_FB__DigitalOutput__ + i, AUXPREVIEWPRESETMODIFIED_FB[i+1] );
            }
        
        AUXPROGRAMPRESETMODIFIED_FB = new InOutArray<DigitalOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
            {
            AUXPROGRAMPRESETMODIFIED_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( AUXPROGRAMPRESETMODIFIED_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( AUXPROGRAMPRESETMODIFIED_FB__DigitalOutput__ + i, AUXPROGRAMPRESETMODIFIED_FB[i+1] );
            }
        
        SCREENPREVPRESET_CMD = new InOutArray<AnalogInput>( 24, this );
        for( uint i = 0; i < 24; i++ )
            {
            // The second argument is the array's base join, shared by all 24 inputs.
            SCREENPREVPRESET_CMD[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( SCREENPREVPRESET_CMD__AnalogSerialInput__ + i, SCREENPREVPRESET_CMD__AnalogSerialInput__, this );
            m_AnalogInputList.Add( SCREENPREVPRESET_CMD__AnalogSerialInput__ + i, SCREENPREVPRESET_CMD[i+1] );
            }
        
        SCREENPRGPRESET_CMD = new InOutArray<AnalogInput>( 24, this );
        for( uint i = 0; i < 24; i++ )
            {
            SCREENPRGPRESET_CMD[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( SCREENPRGPRESET_CMD__AnalogSerialInput__ + i, SCREENPRGPRESET_CMD__AnalogSerialInput__, this );
            m_AnalogInputList.Add( SCREENPRGPRESET_CMD__AnalogSerialInput__ + i, SCREENPRGPRESET_CMD[i+1] );
            }
        
        AUXPREVPRESET_CMD = new InOutArray<AnalogInput>( 20, this );
        for( uint i = 0; i < 20; i++ )
            {
            AUXPREVPRESET_CMD[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( AUXPREVPRESET_CMD__AnalogSerialInput__ + i, AUXPREVPRESET_CMD__AnalogSerialInput__, this );
            m_AnalogInputList.Add( AUXPREVPRESET_CMD__AnalogSerialInput__ + i, AUXPREVPRESET_CMD[i+1] );
            }
        
        AUXPRGPRESET_CMD = new InOutArray<AnalogInput>( 20, this );
        for( uint i = 0; i < 20; i++ )
            {
            AUXPRGPRESET_CMD[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( AUXPRGPRESET_CMD__AnalogSerialInput__ + i, AUXPRGPRESET_CMD__AnalogSerialInput__, this );
            m_AnalogInputList.Add( AUXPRGPRESET_CMD__AnalogSerialInput__ + i, AUXPRGPRESET_CMD[i+1] );
            }
        
        SCREENPREVPRESET_FB = new InOutArray<AnalogOutput>( 24, this );
        for( uint i = 0; i < 24; i++ )
            {
            SCREENPREVPRESET_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( SCREENPREVPRESET_FB__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( SCREENPREVPRESET_FB__AnalogSerialOutput__ + i, SCREENPREVPRESET_FB[i+1] );
            }
        
        SCREENPRGPRESET_FB = new InOutArray<AnalogOutput>( 24, this );
        for( uint i = 0; i < 24; i++ )
            {
            SCREENPRGPRESET_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( SCREENPRGPRESET_FB__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( SCREENPRGPRESET_FB__AnalogSerialOutput__ + i, SCREENPRGPRESET_FB[i+1] );
            }
        
        AUXPREVPRESET_FB = new InOutArray<AnalogOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
            {
            AUXPREVPRESET_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( AUXPREVPRESET_FB__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( AUXPREVPRESET_FB__AnalogSerialOutput__ + i, AUXPREVPRESET_FB[i+1] );
            }
        
        AUXPROGRAMPRESET_FB = new InOutArray<AnalogOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
            {
            AUXPROGRAMPRESET_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( AUXPROGRAMPRESET_FB__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( AUXPROGRAMPRESET_FB__AnalogSerialOutput__ + i, AUXPROGRAMPRESET_FB[i+1] );
            }
        
        PRESETSCREENWIDTH_FB = new InOutArray<AnalogOutput>( 100, this );
        for( uint i = 0; i < 100; i++ )
            {
            PRESETSCREENWIDTH_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( PRESETSCREENWIDTH_FB__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( PRESETSCREENWIDTH_FB__AnalogSerialOutput__ + i, PRESETSCREENWIDTH_FB[i+1] );
            }
        
        PRESET_SCREENHEIGHT_FB = new InOutArray<AnalogOutput>( 100, this );
        for( uint i = 0; i < 100; i++ )
            {
            PRESET_SCREENHEIGHT_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( PRESET_SCREENHEIGHT_FB__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( PRESET_SCREENHEIGHT_FB__AnalogSerialOutput__ + i, PRESET_SCREENHEIGHT_FB[i+1] );
            }
        
        LABEL_FB = new InOutArray<StringOutput>( 100, this );
        for( uint i = 0; i < 100; i++ )
            {
            LABEL_FB[i+1] = new Crestron.Logos.SplusObjects.StringOutput( LABEL_FB__AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( LABEL_FB__AnalogSerialOutput__ + i, LABEL_FB[i+1] );
            }
        
        LAYERPRESETLABEL_TXT = new InOutArray<StringOutput>( 50, this );
        for( uint i = 0; i < 50; i++ )
            {
            LAYERPRESETLABEL_TXT[i+1] = new Crestron.Logos.SplusObjects.StringOutput( LAYERPRESETLABEL_TXT__AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( LAYERPRESETLABEL_TXT__AnalogSerialOutput__ + i, LAYERPRESETLABEL_TXT[i+1] );
            }
        
        // This is the offset parameter that every slot conversion in the class adds or subtracts.
        SCREENAUXPRESETOFFSET = new Crestron.Logos.SplusObjects.UShortParameter( SCREENAUXPRESETOFFSET__Parameter__, this );
        m_ParameterList.Add( SCREENAUXPRESETOFFSET__Parameter__, SCREENAUXPRESETOFFSET );
        
        
        // Both digital inputs act only on a rising edge.
        REFRESHINFOS.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( REFRESHINFOS_OnPush_0 , false ) );
        SAVEPRESET_CMD.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SAVEPRESET_CMD_OnPush_1 , false ) );
        // Every element of one command array shares a single handler, which tells the elements
        // apart with GetLastModifiedArrayIndex.
        for( uint i = 0; i < 24; i++ )
            SCREENPREVPRESET_CMD[i+1].OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SCREENPREVPRESET_CMD_OnChange_2 , false ) );
            
        for( uint i = 0; i < 24; i++ )
            SCREENPRGPRESET_CMD[i+1].OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SCREENPRGPRESET_CMD_OnChange_3 , false ) );
            
        for( uint i = 0; i < 20; i++ )
            AUXPREVPRESET_CMD[i+1].OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AUXPREVPRESET_CMD_OnChange_4 , false ) );
            
        for( uint i = 0; i < 20; i++ )
            AUXPRGPRESET_CMD[i+1].OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AUXPRGPRESET_CMD_OnChange_5 , false ) );
        
        // The NVRAM structure holds no fields. It is still populated and assigned to the module's
        // NVRAM property.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
        }
        
    public override void LogosSimplSharpInitialize()
        {
        
        
        }
        
    public UserModuleClass_LIVEPREMIER_SCREENPRESETS_V2_3 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, as an integer rather than a bool.
    /// </summary>
    public int IsNull( Object obj ) 
        {
        return (obj == null) ? 1 : 0;
        }
        
    
    /// <summary>
    /// This wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of bool.
    /// </summary>
    public class __CEvent__ : CEvent
    {
            public __CEvent__() {}
            public new void Close() { base.Close(); }
            public new int Reset() { return base.Reset() ? 1 : 0; }
            public new int Set() { return base.Set() ? 1 : 0; }
            public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    
    /// <summary>
    /// This wraps CMutex so that WaitForMutex returns 1 or 0 instead of bool.
    /// </summary>
    public class __CMutex__ : CMutex
    {
             public __CMutex__() {}
             public new void Close() { base.Close(); }
             public new void ReleaseMutex() { base.ReleaseMutex(); }
             public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
    
    
    /// <summary>
    /// This is the module's NVRAM structure, and it declares no members.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    
    }
    
}

}
