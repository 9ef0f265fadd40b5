namespace PhotogrammetryGui
{
}
