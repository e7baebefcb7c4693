/*
 * Checks two rules without running the engine: the lane-to-x table of Grid and the smoothing of
 * LowPassFilter.
 */
using Xunit;

// The engine is global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void GridMapsLanesOneToFiveAndLeavesOtherNumbersAtZero()
    {
        // Lanes are 1.124 apart and centred on lane 3; lane numbers outside 1 to 5 give 0.
        Assert.Equal(-2.248f, new Grid(1).pos);
        Assert.Equal(-1.124f, new Grid(2).pos);
        Assert.Equal(0f, new Grid(3).pos);
        Assert.Equal(1.124f, new Grid(4).pos);
        Assert.Equal(2.248f, new Grid(5).pos);
        Assert.Equal(0f, new Grid(0).pos);
        Assert.Equal(0f, new Grid(6).pos);
    }

    [Fact]
    public void LowPassFilterTakesTheFirstSampleThenSmoothsAndResetSeedsAgain()
    {
        LowPassFilter filter = new LowPassFilter(0.2f);
        // The first sample is returned unchanged and seeds the filter.
        Assert.Equal(4f, filter.NextStep(0.02f, 4f));

        float smoothed = filter.NextStep(0.2f, 0f);
        // Moving from 4 toward 0 with dt 0.2, the result is 4·e^−1 ≈ 1.4715; this matches a decay
        // where dt equals the 0.2 given to the constructor.
        Assert.Equal(4f * (float)System.Math.Exp(-1), smoothed, 4);

        filter.Reset();
        // After Reset, the next sample is taken as it is.
        Assert.Equal(-3f, filter.NextStep(0.02f, -3f));
    }
}
