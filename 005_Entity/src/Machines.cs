namespace Entity
{
    public class Machines
    {
    }
}
