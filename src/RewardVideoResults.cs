/// <summary>
/// Three reward video outcomes, numbered 0 to 2 implicitly.
/// </summary>
public enum RewardVideoResults {
	Completed,
	Skipped,
	Failed
}
