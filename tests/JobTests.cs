/*
 * Drives the module as the host would and checks either the messages the peer receives or the
 * outputs the module sets, through Link's helpers. All tests share one module, one link and one
 * set of logs, so state one test leaves, such as save mode or a pushed transition, is still there
 * for the next; marks taken with after keep each test to its own traffic. expect and request wait
 * up to five seconds for asynchronous results.
 */
using static Link;

/// <summary>One test a job, through the module as the host and the link join it.</summary>
[Collection( "link" )]
public class JobTests
{
    [Fact]
    public void start_subscribes_the_registered_paths_then_refreshes()
    {
        // Reading from 0 gives the whole log since start, so this checks the subscription came
        // first and the first refresh get right after it.
        var log = since( received, 0 );
        Assert.Equal( "{\"op\":\"replace\",\"path\":\"Subscriptions\",\"value\":[\"DeviceObject/presetBank/control/load/$slot/@items/\",\"DeviceObject/$screen/@items/\",\"DeviceObject/presetBank/$bank/@items/\",\"DeviceObject/$screenGroup/@items/\",\"DeviceObject/layerBank/$bank/@items/\"]}", log[0] );
        // Preset 951 is offset 950 plus 1, the first of the range.
        Assert.Equal( "{\"op\":\"get\",\"path\":\"DeviceObject/presetBank/$bank/@items/951/status/@props/isValid\"}", log[1] );
    }

    [Fact]
    public void refresh_sets_presets_outputs_and_layer_labels()
    {
        // Index 5 stands for device preset 955, the only one Link.values marks valid and labels.
        expect( "AVAILABLE_FB[5]", "1" );
        expect( "LABEL_FB[5]", "Intro" );
        expect( "PRESETSCREENWIDTH_FB[5]", "1920" );
        expect( "PRESET_SCREENHEIGHT_FB[5]", "1080" );
        // With S1 on AT_UP, location A (955) is preview and B (951) is program.
        expect( "SCREENPREVPRESET_FB[1]", "955" );
        expect( "SCREENPRGPRESET_FB[1]", "951" );
        // Under AT_UP location A holds the preview, so A's isNotModified drives this preview
        // feedback.
        expect( "SCREENPREVIEWPRESETMODIFIED_FB[1]", "1" );
        expect( "LAYERPRESETLABEL_TXT[1]", "Logo" );
    }

    [Fact]
    public void recall_on_a_screen_sends_the_load_request()
    {
        // Value 5 becomes preset 955 through the offset, and array index 1 becomes screen S1.
        Assert.Equal( load( "955", "S1", "PREVIEW" ), request( () => module.Input( "SCREENPREVPRESET_CMD[1]", 5 ) ) );
        Assert.Equal( load( "955", "S1", "PROGRAM" ), request( () => module.Input( "SCREENPRGPRESET_CMD[1]", 5 ) ) );
    }

    [Fact]
    public void recall_on_an_aux_sends_the_load_request()
    {
        // Index 2 of the aux array becomes group A2.
        Assert.Equal( load( "955", "A2", "PROGRAM" ), request( () => module.Input( "AUXPRGPRESET_CMD[2]", 5 ) ) );
    }

    [Fact]
    public void save_mode_toggles_and_the_next_command_saves_once()
    {
        // Each SAVEPRESET_CMD flips the mode, so after three it is on again; the next recall saves
        // to slot 957 (950 plus 7) and turns the mode off.
        module.Input( "SAVEPRESET_CMD", 1 );
        expect( "SAVINGMODE_FB", "1" );
        module.Input( "SAVEPRESET_CMD", 1 );
        expect( "SAVINGMODE_FB", "0" );
        module.Input( "SAVEPRESET_CMD", 1 );
        // Compared as exact text, including the space before "value".
        Assert.Equal( "{\"op\":\"replace\",\"path\":\"DeviceObject/presetBank/control/save/$screen/@items/A3/$preset/@items/PREVIEW/$slot/@items/957/@props/xRequest\", \"value\":true}",
            request( () => module.Input( "AUXPREVPRESET_CMD[3]", 7 ) ) );
        expect( "SAVINGMODE_FB", "0" );
    }

    [Fact]
    public void device_pushes_drive_the_feedback()
    {
        // A load xRequest pushed for S3 sets its program feedback to 956 before any id arrives.
        push( "DeviceObject/presetBank/control/load/$slot/@items/956/$screen/@items/S3/$preset/@items/PROGRAM/@props/xRequest", "true" );
        expect( "SCREENPRGPRESET_FB[3]", "956" );
        push( "DeviceObject/presetBank/control/load/$slot/@items/956/$screen/@items/S3/$preset/@items/PROGRAM/@props/isLoading", "true" );
        expect( "RECALLING_FB", "1" );
        push( "DeviceObject/presetBank/control/load/$slot/@items/956/$screen/@items/S3/$preset/@items/PROGRAM/@props/isLoading", "false" );
        expect( "RECALLING_FB", "0" );
        // The transition is pushed first because it decides whether location A counts as program
        // (AT_DOWN) or preview (AT_UP).
        push( "DeviceObject/$screenGroup/@items/S2/status/@props/transition", "\"AT_DOWN\"" );
        push( "DeviceObject/$screen/@items/S2/$preset/@items/A/presetId/status/@props/id", "955" );
        expect( "SCREENPRGPRESET_FB[2]", "955" );
        push( "DeviceObject/$screenGroup/@items/S2/status/@props/transition", "\"AT_UP\"" );
        push( "DeviceObject/$screen/@items/S2/$preset/@items/A/presetId/status/@props/id", "957" );
        expect( "SCREENPREVPRESET_FB[2]", "957" );
    }

    [Fact]
    public void refused_recall_shows_its_error_and_sends_nothing()
    {
        int mark = after( messages );
        Assert.Equal( load( "955", "S4", "PREVIEW" ), request( () =>
        {
            // 956 was never reported valid, so this recall is refused with a message and sends
            // nothing; the later 955 load is thus the first non-get message.
            module.Input( "SCREENPREVPRESET_CMD[4]", 6 );
            module.Input( "SCREENPREVPRESET_CMD[4]", 5 );
        } ) );
        // The expected text ends in a space and is compared exactly.
        Assert.Equal( new[] { "AnalogwayScreenPreset-ERROR: Preset is not available " }, since( messages, mark ) );
    }
}
