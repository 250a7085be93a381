// Stand-in for the host's operations: the terminal and restaurant that the host runs for.
using System;
using Resto.Front.Api;

namespace Host
{
    public sealed class HostOperations : IOperations
    {
        private readonly Guid _hostAgentId = Guid.NewGuid();
        private readonly Terminal _terminal;
        private readonly Restaurant _restaurant;

        public HostOperations(string terminalName, string restaurantName, string departmentCode)
        {
            _terminal = new Terminal { Id = Guid.NewGuid(), Name = terminalName };
            _restaurant = new Restaurant { Name = restaurantName, DepartmentCode = departmentCode };
        }

        public Guid GetHostAgentId() => _hostAgentId;

        public Terminal GetHostTerminal() => _terminal;

        public Restaurant GetHostRestaurant() => _restaurant;
    }
}
