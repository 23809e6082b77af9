public interface ChickButtonDown
{
	void OnThisDown();
}
