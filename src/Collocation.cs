/// <summary>
/// A collocation of a word; it has the same parts as an example sentence.
/// </summary>
public class Collocation : Sentence
{
}
