namespace belvavan.Global
{
}
