/*
 * Maps people and their schools for linq2db and exposes the people table over the given
 * connection. Each person's school is found by matching SchoolId to School.Id.
 */
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace DbModels.Mysql
{
    public class Entitys
    {
        public Entitys(DataConnection connection)
        {
            People = connection.GetTable<Person>();
        }

        public ITable<Person> People { get; }
    }

    public class Person
    {
        public string Name { get; set; }
        public int SchoolId { get; set; }
        /// <summary>
        /// In linq2db queries, this association is resolved as a join. A plain select of People
        /// leaves it null unless it is loaded, for example with LoadWith.
        /// </summary>
        [Association(ThisKey = "SchoolId", OtherKey = "Id")]
        public School School { get; set; }
    }

    public class School
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
