namespace GalleRex.Elvivia.StartServices
{
}
