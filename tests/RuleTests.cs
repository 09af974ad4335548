/*
 * Checks path-template matching, the JSON value helpers, and how the module under test turns
 * pushed device paths and inputs into feedback, messages and requests. The `push`, `expect`,
 * `request`, `after` and `since` helpers come from `Link`. Each test marks a shared log with
 * `after` and reads only the entries added since that mark with `since`. Being in the "link"
 * collection keeps these tests from running in parallel with other tests that use the same link.
 */
using libAnalogway;
using libAnalogway.parser;
using static Link;

/// <summary>The rules and error paths that the jobs rest on.</summary>
[Collection( "link" )]
public class RuleTests
{
    [Fact]
    public void templates_match_whole_paths_and_give_their_segments_in_order()
    {
        var register = new CallbackRegister();
        var matched = new List<ResponseStruct>();
        // Each `_?_VAL_!_` segment matches any single path segment and captures its text into
        // `dataElts`.
        register.addParserTemplate( "\"a/_?_VAL_!_/b/_?_VAL_!_\"" );
        register.parserFn = matched.Add;
        register.addParserTemplateNoRegister( "\"a/x/b\"" );
        // The test expects `a/x/b` never to reach this throwing handler, because its template was
        // added without registering a handler.
        register.parserFn = resp => throw new InvalidOperationException();
        register.dispatch( "a/1/b/2", "\"v\"" );
        // A path that is longer, shorter or has a different literal segment is not dispatched, so
        // only `a/1/b/2` gives a response.
        register.dispatch( "a/1/b/2/c", "true" );
        register.dispatch( "a/1/b", "true" );
        register.dispatch( "a/1/c/2", "true" );
        register.dispatch( "a/x/b", "true" );
        var resp = Assert.Single( matched );
        Assert.Equal( new[] { "1", "2" }, resp.dataElts );
        Assert.Equal( 2, resp.count );
        Assert.Equal( "\"v\"", resp.value );
    }

    [Fact]
    public void value_helpers_read_json_values()
    {
        Assert.Equal( 1, AnalogwayInterface.isValueTrue( "true" ) );
        Assert.Equal( 0, AnalogwayInterface.isValueTrue( "false" ) );
        // The outer quotes are removed and escaped inner quotes are unescaped.
        Assert.Equal( "Lower \"third\"", AnalogwayInterface.extractValueString( "\"Lower \\\"third\\\"\"" ) );
        Assert.Equal( -1, AnalogwayInterface.getSignedValueFromString( "-1" ) );
    }

    [Fact]
    public void presets_out_of_range_change_nothing_and_send_nothing()
    {
        // Keeping the mark makes the later check see only the changes caused by this test.
        int mark = after( changes );
        // The test expects index 950 and index 1001, with each of their properties, to change
        // nothing, while 952 gives `LABEL_FB[2]`.
        push( "DeviceObject/presetBank/$bank/@items/950/status/@props/isValid", "true" );
        push( "DeviceObject/presetBank/$bank/@items/1001/status/@props/isValid", "true" );
        push( "DeviceObject/presetBank/$bank/@items/1001/control/@props/label", "\"Outside\"" );
        push( "DeviceObject/presetBank/$bank/@items/1001/status/@props/screenWidth", "640" );
        push( "DeviceObject/presetBank/$bank/@items/952/control/@props/label", "\"Inside\"" );
        expect( "LABEL_FB[2]", "Inside" );
        Assert.Equal( new[] { "LABEL_FB[2] = Inside" }, since( changes, mark ) );

        // The test expects only the final input, 5, to send a request: it loads preset 955 onto
        // screen S5 in preview.
        Assert.Equal( load( "955", "S5", "PREVIEW" ), request( () =>
        {
            module.Input( "SCREENPREVPRESET_CMD[5]", 0 );
            module.Input( "SCREENPREVPRESET_CMD[5]", 51 );
            module.Input( "SAVEPRESET_CMD", 1 );
            module.Input( "SCREENPREVPRESET_CMD[5]", 51 );
            module.Input( "SCREENPREVPRESET_CMD[5]", 5 );
        } ) );
    }

    [Fact]
    public void transition_of_a_group_without_number_warns()
    {
        int mark = after( messages );
        push( "DeviceObject/$screenGroup/@items/S/status/@props/transition", "\"AT_UP\"" );
        waitFor( () => since( messages, mark ).Length > 0 );
        // The expected text is compared exactly, including its trailing space.
        Assert.Equal( new[] { "AnalogwayScreenPreset-WARN: Tbar state index is 0 " }, since( messages, mark ) );
    }

    [Fact]
    public void modified_flags_follow_each_output_own_mapping()
    {
        // The transitions set for S6 and A6 decide which output preset B belongs to, so the same B
        // flag reaches different feedbacks.
        push( "DeviceObject/$screenGroup/@items/S6/status/@props/transition", "\"AT_UP\"" );
        push( "DeviceObject/$screenGroup/@items/A6/status/@props/transition", "\"AT_DOWN\"" );
        push( "DeviceObject/$screen/@items/A6/$preset/@items/B/presetId/status/@props/isNotModified", "true" );
        expect( "AUXPREVIEWPRESETMODIFIED_FB[6]", "1" );
        push( "DeviceObject/$screen/@items/S6/$preset/@items/B/presetId/status/@props/isNotModified", "false" );
        expect( "SCREENPROGRAMPRESETMODIFIED_FB[6]", "0" );
    }

    [Fact]
    public void a_failing_handler_does_not_end_the_link()
    {
        // Screen S99 makes this handler fail, and the later push must still produce its feedback.
        push( "DeviceObject/$screen/@items/S99/$preset/@items/A/presetId/status/@props/isNotModified", "true" );
        push( "DeviceObject/layerBank/$bank/@items/7/control/@props/label", "\"After\"" );
        expect( "LAYERPRESETLABEL_TXT[7]", "After" );
    }
}
