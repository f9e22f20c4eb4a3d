/*
 * Defines the Entity Framework context whose sets map the site's content, product and form tables,
 * and registers an initializer that builds the database only when it is absent and seeds one admin
 * account.
 */
using companyproject.Entities;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Web;
using System.Web.Helpers;

namespace companyproject.DAL
{
    public class DatabaseContext : DbContext
    {
        public DbSet<admin_panel>admin_panel { get; set; }
        public DbSet<contact_form>contact_form { get; set; }
        public DbSet<contact_info>contact_info { get; set; }
        public DbSet<contact_us_form>contact_us_form { get; set; }
        public DbSet<index_slider>index_slider { get; set; }
        public DbSet<job_application_form>job_application_form { get; set; }
        public DbSet<logo>logo { get; set; }
        public DbSet<product_size>product_size { get; set; }
        public DbSet<product_slider>product_slider { get; set; }
        public DbSet<product_type>product_type { get; set; }
        public DbSet<product_icons>product_icons { get; set; }

        /// <summary>
        /// With no arguments, Entity Framework picks the connection by convention from the context
        /// type's name.
        /// </summary>
        public DatabaseContext():base()
        {
            Database.SetInitializer(new MyInitializer());
        }
    }

    public class MyInitializer:CreateDatabaseIfNotExists<DatabaseContext>
    {
        /// <summary>
        /// Runs only right after the database is first created, so the admin row is inserted once.
        /// </summary>
        protected override void Seed(DatabaseContext context)
        {
            admin_panel exm = new admin_panel()
            {
                mail="test@test.com",
                password=Crypto.HashPassword("test"),
                user_name="test"
            };
          
            // SaveChanges commits the added account; without it the seed row is discarded.
            context.admin_panel.Add(exm);
            context.SaveChanges();
        }
    }

    
}
