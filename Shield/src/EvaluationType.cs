/// <summary>
/// Names the two units for measuring an evaluation period: trial days or runtime minutes.
/// </summary>
public enum EvaluationType {
	Trial_Days,
	Runtime_Minutes
}
