namespace DralaRo
{
}
